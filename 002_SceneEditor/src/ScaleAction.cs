/*
 * Records a uniform scale change on several scene objects, kept by name, so it can be undone and
 * redone.
 */
using SceneEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEditor
{
    public class ScaleAction : EditAction
    {
        private string[] targets;
        private float amount;
    
        public ScaleAction(string[] targets, float amount)
        {
            this.targets = targets;
            this.amount = amount;
        }
    
        public override void Undo()
        {
            // Each target is looked up by name and amount is taken off every axis, reversing Redo;
            // e.g. amount 0.5 takes (1.5, 1.5, 1.5) back to (1, 1, 1).
            for (int i = 0; i < this.targets.Length; ++i)
            {
                BaseObject tempObject = EngineGlobals.Scene.GetBaseObject(this.targets[i]);
                tempObject.Scale -= new Vector3(this.amount);
            }
        }
    
        public override void Redo()
        {
            for (int i = 0; i < this.targets.Length; ++i)
            {
                BaseObject tempObject = EngineGlobals.Scene.GetBaseObject(this.targets[i]);
                tempObject.Scale += new Vector3(this.amount);
            }
        }
    }
}
