/*
 * Adapts IProgress to a serializable UnityEvent: Report forwards each UpdateProgress to
 * ProgressChanged listeners, and any exception thrown by a listener is swallowed so it cannot
 * reach the code reporting progress.
 */
using System;
using MHLab.Patch.Core;
using MHLab.Patch.Core.Client.Progresses;
using Newtonsoft.Json;
using UnityEngine.Events;
using Version = System.Version;

namespace MHLab.Patch.Utilities
{
    [Serializable]
    public sealed class ProgressReporterEvent : UnityEvent<UpdateProgress>
    {

    }

    public sealed class ProgressReporter : IProgress<UpdateProgress>
    {
        public ProgressReporterEvent ProgressChanged;

        public ProgressReporter()
        {
            this.ProgressChanged = new ProgressReporterEvent();
        }

        private void OnProgressChanged(UpdateProgress progress)
        {
            // ProgressChanged is a public field and may be set to null, so it is copied and
            // checked before invoking.
            var handler = ProgressChanged;
            if (handler != null)
            {
                try
                {
                    handler.Invoke(progress);
                }
                catch
                {
                    //ignored
                }
            }
        }

        public void Report(UpdateProgress value)
        {
            OnProgressChanged(value);
        }
    }
}
