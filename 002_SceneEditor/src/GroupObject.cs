using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using SceneEngine;

namespace SceneEditor
{
    /// <summary>
    /// The gizmo's selection: scene objects kept by name (looked up in EngineGlobals.Scene) and
    /// moved, rotated and scaled together. Rotation, Scale and DeltaPosition add up the changes
    /// since the last reset, in the form RotateAction and ScaleAction replay them.
    /// </summary>
    public class GroupObject
    {
        private List<string> objects = new List<string>();
        private Vector3[] deltaPosition = new Vector3[0];
        private Quaternion rotation = Quaternion.Identity;
        private float scale;
        private BoundingBox bounds;

        /// <summary>
        /// Raised when the members change, not when they are moved.
        /// </summary>
        public event EventHandler Changed;

        public List<string> Objects { get { return objects; } }

        public int Count { get { return objects.Count; } }

        /// <summary>
        /// The members' merged world bounds, as of the last membership change, UpdateBounds or
        /// Update.
        /// </summary>
        public BoundingBox Bounds { get { return bounds; } }

        /// <summary>
        /// The rotation since ResetRotation: local steps multiply on the right, world steps on
        /// the left, as RotateAction applies it.
        /// </summary>
        public Quaternion Rotation { get { return rotation; } }

        /// <summary>
        /// The uniform scale added since ResetScale.
        /// </summary>
        public float Scale { get { return scale; } }

        /// <summary>
        /// Each member's move since ResetRotation from turning about the rotation origin,
        /// index-matched to Objects. The array is reused, so keep a copy.
        /// </summary>
        public Vector3[] DeltaPosition { get { return deltaPosition; } }

        /// <summary>
        /// True ("Per Object"): each member turns about its own position. False ("As Group"):
        /// the members also turn about RotationOrigin.
        /// </summary>
        public bool RotatePerObject { get; set; } = true;

        /// <summary>
        /// True ("World Origin"): the group turns about the world origin; false ("Group
        /// Center"): about the centre of Bounds.
        /// </summary>
        public bool WorldOrigin { get; set; } = true;

        public Vector3 RotationOrigin
        {
            get { return WorldOrigin ? Vector3.Zero : (bounds.Min + bounds.Max) / 2.0f; }
        }

        /// <summary>
        /// The first member's position (the gizmo's pivot, as Local orientation follows that
        /// member too), or zero when empty. Setting it moves every member by the difference.
        /// </summary>
        public Vector3 Position
        {
            get
            {
                BaseObject first = Members.FirstOrDefault();
                return first != null ? first.Position : Vector3.Zero;
            }
            set
            {
                // The first member is set to value itself, so a snapped position stays exact.
                BaseObject first = Members.FirstOrDefault();
                Vector3 delta = value - Position;
                foreach (BaseObject baseObject in Members)
                    baseObject.Position = baseObject == first ? value : baseObject.Position + delta;
            }
        }

        private BaseObject Get(int i)
        {
            return EngineGlobals.Scene.GetBaseObject(objects[i]);
        }

        /// <summary>
        /// The members still in the scene: undo and redo take objects out of the scene before
        /// they take them out of the selection one by one.
        /// </summary>
        private IEnumerable<BaseObject> Members
        {
            get { return objects.Select(name => EngineGlobals.Scene.GetBaseObject(name)).Where(o => o != null); }
        }

        public void Add(string name)
        {
            objects.Add(name);
            OnChanged();
        }

        public void AddRange(IEnumerable<string> names)
        {
            objects.AddRange(names);
            OnChanged();
        }

        public void Remove(string name)
        {
            objects.Remove(name);
            OnChanged();
        }

        public void Clear()
        {
            objects.Clear();
            OnChanged();
        }

        /// <summary>
        /// Puts another object in place of the member at index (a duplicate of it).
        /// </summary>
        public void ChangeName(int index, string name)
        {
            objects[index] = name;
            OnChanged();
        }

        private void OnChanged()
        {
            deltaPosition = new Vector3[objects.Count];
            UpdateBounds();
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Turns every member by delta: local gives R * delta, world delta * R. As a group, each
        /// member's position also turns about RotationOrigin by the member's change of rotation
        /// in world space, and that move is added to DeltaPosition.
        /// </summary>
        public void UpdateRotations(Quaternion delta, bool local)
        {
            rotation = local ? rotation * delta : delta * rotation;
            Vector3 origin = RotationOrigin;

            for (int i = 0; i < objects.Count; i++)
            {
                BaseObject baseObject = Get(i);
                Quaternion old = baseObject.Rotation;
                baseObject.Rotation = local ? old * delta : delta * old;

                if (!RotatePerObject)
                {
                    Vector3 offset = baseObject.Position - origin;
                    Vector3 move = Vector3.Transform(offset, baseObject.Rotation * Quaternion.Inverse(old)) - offset;
                    baseObject.Position += move;
                    deltaPosition[i] += move;
                }
            }
        }

        /// <summary>
        /// Adds delta to each member's Scale on every axis.
        /// </summary>
        public void UpdateScale(float delta)
        {
            scale += delta;
            foreach (BaseObject baseObject in Members)
                baseObject.Scale += new Vector3(delta);
        }

        public void ResetRotation()
        {
            rotation = Quaternion.Identity;
            deltaPosition = new Vector3[objects.Count];
        }

        public void ResetScale()
        {
            scale = 0;
        }

        public void UpdateBounds()
        {
            bounds = new BoundingBox();
            BaseObject first = Members.FirstOrDefault();
            foreach (BaseObject baseObject in Members)
                bounds = baseObject == first ? baseObject.Bounds : BoundingBox.CreateMerged(bounds, baseObject.Bounds);
        }

        /// <summary>
        /// Called every frame: keeps Bounds current, except while a rotation is being added up,
        /// so that the group centre stays put during a rotate drag (the gizmo updates the bounds
        /// when the drag ends).
        /// </summary>
        public void Update()
        {
            if (rotation == Quaternion.Identity)
                UpdateBounds();
        }
    }
}
