/*
 * Shows queued popups one at a time from a coroutine. isProcessing blocks the next Dequeue until
 * OnPopupClosed returns the current popup to the pool. When the queue is empty and nothing is
 * open, the loop ends and clears isEnabled, so StartRunning can start it again. Init must come
 * before StartRunning.
 */
using System;
using System.Collections;
using UnityEngine;

namespace WelbeVel.UI.Api
{
	public class PopupRunner : MonoBehaviour
	{
		private PopupQueue queue;
		private PopupPool<PopupBase> pool;

		private bool isEnabled;
		private bool isProcessing;

		private PopupBase current;

		public void Init(PopupQueue queue, PopupPool<PopupBase> pool)
		{
			this.queue = queue;
			this.pool = pool;
		}

		public void StartRunning()
		{
			// Prevents a second coroutine from running while the first one is active.
			if (isEnabled)
			{
				return;
			}

			isEnabled = true;
			StartCoroutine(Run());
		}

		private void Awake()
		{
			// Keeps the runner and its coroutine alive across scene loads.
			DontDestroyOnLoad(gameObject);
		}

		private IEnumerator Run()
		{
			while (isEnabled)
			{
				if (!isProcessing)
				{
					if (queue.HasData())
					{
						isProcessing = true;
						
						current = queue.Dequeue();
						current.Subscribe(OnPopupClosed);
					}
					else
					{
						isEnabled = false;
					}
				}

                // Waits one frame between checks.
                yield return 0;
            }

            StopCoroutine(Run());
        }

		private void OnPopupClosed(PopupButtonType buttonType, PopupResultType resultType)
		{
			current.UnSubscribe(OnPopupClosed);

			pool.Enqueue(current);
			isProcessing = false;
		}
	}
}
