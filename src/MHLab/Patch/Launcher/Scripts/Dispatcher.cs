/*
 * Queues actions from any thread and runs them in Unity's Update on the main thread.
 */
using System;
using System.Collections.Generic;
using MHLab.Patch.Core;
using UnityEngine;
using Version = System.Version;

namespace MHLab.Patch.Launcher.Scripts
{
    public sealed class Dispatcher : MonoBehaviour
    {
        private readonly Queue<Action> _actions = new Queue<Action>();

        public void Invoke(Action action)
        {
            lock (_actions)
            {
                _actions.Enqueue(action);
            }
        }

        void Update()
        {
            lock (_actions)
            {
                // The lock is held while actions run, so other threads' Invoke calls wait until
                // the queue drains.
                while (_actions.Count > 0)
                {
                    _actions.Dequeue()();
                }
            }
        }
    }
}
