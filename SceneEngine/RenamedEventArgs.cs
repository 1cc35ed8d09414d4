using System;

namespace SceneEngine
{
    /// <summary>
    /// Raised by Scene.ObjectRenamed after an object has been re-keyed under its new name.
    /// </summary>
    public class RenamedEventArgs : EventArgs
    {
        public string PreviousName { get; }
        public string NewName { get; }

        public RenamedEventArgs(string previousName, string newName)
        {
            PreviousName = previousName;
            NewName = newName;
        }
    }
}
