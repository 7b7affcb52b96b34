/*
 * Keeps pending popup data in first-in, first-out order, together with pools for popups and their
 * buttons, images and labels. Data goes in either directly or as a built PopupBuilder. Dequeue
 * takes a popup from the pool and, when data is waiting, initializes that popup with the next data
 * and the element pools, then shows it with that data's callback.
 */
using System;
using System.Collections.Generic;
using WelbeVel.UI.Impl;

namespace WelbeVel.UI.Api
{
    public class PopupQueue
    {
        private PopupPool<PopupBase> popupPool;
        private PopupPool<PopupButton> popupButtonPool;
        private PopupPool<PopupImage> popupImagePool;
        private PopupPool<PopupLabel> popupLabelPool;

        private Queue<PopupData> queue;

        /// <summary>
        /// Null pools are rejected here, so later calls can use them without checks.
        /// </summary>
        public PopupQueue(PopupPool<PopupBase> popupPool, PopupPool<PopupButton> popupButtonPool, PopupPool<PopupImage> popupImagePool, PopupPool<PopupLabel> popupLabelPool)
        {
            if (popupPool == null)
            {
                throw new ArgumentNullException("popupPool");
            }

            if (popupButtonPool == null)
            {
                throw new ArgumentNullException("popupButtonPool");
            }

            if (popupImagePool == null)
            {
                throw new ArgumentNullException("popupImagePool");
            }

            if (popupLabelPool == null)
            {
                throw new ArgumentNullException("popupLabelPool");
            }

            this.popupPool = popupPool;
            this.popupButtonPool = popupButtonPool;
            this.popupImagePool = popupImagePool;
            this.popupLabelPool = popupLabelPool;

            queue = new Queue<PopupData>();
        }

        public void Enqueue(PopupBuilder popupBuilder)
        {
            if (popupBuilder == null)
            {
                throw new ArgumentNullException("popupBuilder");
            }

            Enqueue(popupBuilder.Build());
        }

        public void Enqueue(PopupData popupData)
        {
            if (popupData == null)
            {
                throw new ArgumentNullException("popupData");
            }

            queue.Enqueue(popupData);
        }

        public PopupBase Dequeue()
        {
            // A popup is taken even when the queue is empty, and in that case it comes back
            // without Init or Show.
            PopupBase popup = popupPool.Dequeue();

            if (HasData())
            {
                PopupData popupData = queue.Dequeue();
                popup.Init(popupData, popupButtonPool, popupImagePool, popupLabelPool);

                popup.Show(popupData.Callback);
            }

            return popup;
        }

        public bool HasData()
        {
            return queue.Count > 0;
        }
    }
}
