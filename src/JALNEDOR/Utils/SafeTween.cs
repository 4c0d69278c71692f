using DG.Tweening;

namespace JALNEDOR.Utils
{
    /// <summary>
    /// Holds one tween at a time, so that a new tween replaces the running one.
    /// </summary>
    public class SafeTween
    {
        public enum SafeTweenPriority { New }
        public enum SafeTweenMode { Kill }

        private Tween tween;

        /// <summary>
        /// The New priority and the Kill mode are the only ones: the new tween wins, the old one is killed.
        /// </summary>
        public SafeTween(SafeTweenPriority priority, SafeTweenMode mode, Tween tween)
        {
            this.tween = tween;
        }

        /// <summary>
        /// Kills the tween it holds and keeps the new one.
        /// </summary>
        public void Set(Tween newTween)
        {
            if (tween != null)
                tween.Kill();
            tween = newTween;
        }
    }
}
