// Stand-in for the Unity engine's AsyncOperation: an operation that the host completes at the end
// of a frame (a scene load) or at once.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            if (completed != null)
            {
                completed(this);
            }
        }
    }
}
