/*
 * Static entry point for popups. On first access, the static constructor loads four prefabs from
 * Resources by name, wraps them in pools, builds a queue that shares those pools, and creates a
 * runner on a new GameObject. Show attaches the callback to the data, queues it and starts the
 * runner.
 */
using System;
using UnityEngine;
using WelbeVel.UI.Api;

namespace WelbeVel.UI.Impl
{
    public static class PopupHandler
    {
        public const string PopupPrefabName = "Popup";
        public const string PopupButtonPrefabName = "Popup - Button";
        public const string PopupImagePrefabName = "Popup - Image";
        public const string PopupLabelPrefabName = "Popup - Label";

        public static System.Action<string, PopupButtonType, PopupResultType> OnPopupShowEvent;
        public static System.Action<string> OnPopupHideEvent;

        private static PopupBase popupPrefab;
        private static PopupButton popupButtonPrefab;
        private static PopupImage popupImagePrefab;
        private static PopupLabel popupLabelPrefab;

        private static PopupPool<PopupBase> popupPool;
        private static PopupPool<PopupButton> popupButtonPool;
        private static PopupPool<PopupImage> popupImagePool;
        private static PopupPool<PopupLabel> popupLabelPool;

        private static PopupQueue queue;
        private static PopupRunner runner;

        static PopupHandler()
        {
            // Resources.Load gives null when no asset with this name sits in a Resources folder.
            popupPrefab = Resources.Load<PopupBase>(PopupPrefabName);
            popupButtonPrefab = Resources.Load<PopupButton>(PopupButtonPrefabName);
            popupImagePrefab = Resources.Load<PopupImage>(PopupImagePrefabName);
            popupLabelPrefab = Resources.Load<PopupLabel>(PopupLabelPrefabName);

            popupPool = new PopupPool<PopupBase>(popupPrefab);
            popupButtonPool = new PopupPool<PopupButton>(popupButtonPrefab);
            popupImagePool = new PopupPool<PopupImage>(popupImagePrefab);
            popupLabelPool = new PopupPool<PopupLabel>(popupLabelPrefab);

            queue = new PopupQueue(popupPool, popupButtonPool, popupImagePool, popupLabelPool);

            GameObject go = new GameObject("Popup Runner");

            runner = go.AddComponent<PopupRunner>();
            runner.Init(queue, popupPool);
        }

        public static void Show(PopupBuilder popupBuilder, Action<PopupButtonType, PopupResultType> callback)
        {
            if (popupBuilder == null)
            {
                throw new ArgumentNullException("popupBuilder");
            }

            Show(popupBuilder.Build(), callback);
        }

        public static void Show(PopupData popupData, Action<PopupButtonType, PopupResultType> callback)
        {
            // The callback must be set before the data is queued, because Dequeue passes it to
            // Show.
            popupData.SetCallback(callback);

            queue.Enqueue(popupData);
            // Started after Enqueue, because a runner that finds the queue empty stops on its
            // first pass.
            runner.StartRunning();
        }
    }
}
