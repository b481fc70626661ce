namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// A condition a tutorial step waits for: set up, checked each frame, then released.
    /// </summary>
    [System.Serializable]
    public class TutorialDependency
    {
        protected bool mIsSatisfied;

        protected virtual void Initialize()
        {
        }

        public virtual bool Verify()
        {
            return mIsSatisfied;
        }

        public virtual void Cease()
        {
        }
    }
}
