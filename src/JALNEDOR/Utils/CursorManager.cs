using UnityEngine;

namespace JALNEDOR.Utils
{
    public static class CursorManager
    {
        /// <summary>
        /// A visible cursor is also unlocked; a hidden one is locked.
        /// </summary>
        public static bool IsCursorVisible
        {
            get { return Cursor.visible; }
            set
            {
                Cursor.visible = value;
                Cursor.lockState = value ? CursorLockMode.None : CursorLockMode.Locked;
            }
        }
    }
}
