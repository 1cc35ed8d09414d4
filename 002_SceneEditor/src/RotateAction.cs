/*
 * Records one rotation applied to several scene objects so it can be reversed: targets are looked
 * up by name in the global scene on each call, all share one rotation delta, and each has its own
 * position offset.
 */
#region Using Directives

#endregion

namespace SceneEditor
{
    using Microsoft.Xna.Framework;

    public class RotateAction : EditAction
    {
        private string[] targets;
        private bool localRotation;
        private Quaternion deltaRotation;
        /// <summary>
        /// Indexed in step with targets, so it needs an entry for each target name.
        /// </summary>
        private Vector3[] deltaPosition;

        public RotateAction(string[] targets, bool localRotation, Quaternion deltaRotation, Vector3[] deltaPosition)
            : base()
        {
            this.localRotation = localRotation;
            this.targets = targets;
            this.deltaRotation = deltaRotation;
            this.deltaPosition = deltaPosition;
        }

        public override void Undo()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                SceneEngine.BaseObject target = SceneEngine.EngineGlobals.Scene.GetBaseObject(targets[i]);

                // Undo multiplies by the inverse on the same side that Redo multiplied by the
                // delta (the right for local, the left for world), so R times D, then times the
                // inverse of D, gives back R.
                if (localRotation)
                {
                    target.Rotation = target.Rotation * Quaternion.Inverse(deltaRotation);
                }
                else
                {
                    target.Rotation = Quaternion.Inverse(deltaRotation) * target.Rotation;
                }

                target.Position -= deltaPosition[i];
            }
        }

        public override void Redo()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                SceneEngine.BaseObject target = SceneEngine.EngineGlobals.Scene.GetBaseObject(targets[i]);

                if (localRotation)
                {
                    target.Rotation = target.Rotation * deltaRotation;
                }
                else
                {
                    target.Rotation = deltaRotation * target.Rotation;
                }

                target.Position += deltaPosition[i];
            }
        }
    } //end class RotateAction
}
