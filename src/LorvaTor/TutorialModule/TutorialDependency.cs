namespace LorvaTor.TutorialModule
{
    /// <summary>
    /// A condition a tutorial step waits for: set up when the step begins, checked each frame, then
    /// released before the next step begins.
    /// </summary>
    [System.Serializable]
    public class TutorialDependency
    {
        protected bool mIsSatisfied;

        public void Begin()
        {
            Initialize();
        }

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
