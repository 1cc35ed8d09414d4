/*
 * Records objects added to the scene so the addition can be reversed: Undo removes each target
 * from the global scene by its Name, and Redo adds the same object back under that Name.
 */
#region Using Directives


#endregion

namespace SceneEditor
{
    public class AddObjectAction : EditAction
    {
        private SceneEngine.BaseObject[] targets;

        public SceneEngine.BaseObject[] Targets
        {
            get { return targets; }
        }

        public AddObjectAction(SceneEngine.BaseObject target)
        {
            // Wraps the single object in a one-element array so Undo and Redo loop over both
            // constructors alike.
            targets = new SceneEngine.BaseObject[1];
            targets[0] = target;
        }

        public AddObjectAction(SceneEngine.BaseObject[] targets)
        {
            this.targets = targets;
        }

        public override void Undo()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                SceneEngine.EngineGlobals.Scene.Remove(targets[i].Name);
            }
        }

        public override void Redo()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                SceneEngine.EngineGlobals.Scene.Add(targets[i].Name, targets[i]);
            }
        }
    } //end class AddObjectAction
}
