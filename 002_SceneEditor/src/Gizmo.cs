/*
 * Implements a 3D manipulation handle for a group of selected scene objects: it draws coloured
 * axis lines and a per-mode model (translate, rotate, scale) at the group's position, and turns
 * left-mouse drags on an axis into position, rotation or scale changes on the GroupObject. Update
 * reads the mouse each frame. A fresh press runs a hit test against per-axis oriented boxes and
 * spheres to pick an axis, a held button routes mouse movement to the mode's handler, and release
 * ends the drag. Draw refreshes the group, sets the gizmo's position and screen-constant size,
 * then renders. Update's size calculation and hit tests use the position Draw stored, so both need
 * calling every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using SceneEngine;
using Microsoft.Xna.Framework.Input;

namespace SceneEditor
{
    public class Gizmo
    {
        /// <summary>
        /// Draw indexes this array by the integer value of GizmoMode, so the load order in the
        /// constructor (translate, rotate, scale) must match that enum's numbering.
        /// </summary>
        Model[] models = new Model[3];
        /// <summary>
        /// Per-axis placement of the mode model: each matrix moves the model to the tip of the X, Y
        /// or Z line (lineLength out) and turns it along that axis; Draw multiplies it before
        /// World.
        /// </summary>
        Matrix[] modelLocalSpace = new Matrix[3];

        Matrix[] bones;

        GizmoOrientation orientation = GizmoOrientation.World;
        GizmoAxis gizmoAxis = GizmoAxis.None;

        /// <summary>
        /// Mouse movement since the previous processed frame in screen pixels (X right, Y down),
        /// the same space Viewport.Project returns, so dot products with projected axes measure
        /// drag along an axis.
        /// </summary>
        Vector2 mouseDifference = Vector2.Zero;
        /// <summary>
        /// Where the gizmo is drawn; Draw sets it (group position or rotation origin), and World
        /// and Update's size calculation read it.
        /// </summary>
        Vector3 position = Vector3.Zero;
        /// <summary>
        /// Unsnapped position accumulated during translation; snapping rounds from this value, so
        /// small per-frame moves add up until they cross a grid cell instead of being lost.
        /// </summary>
        Vector3 positionFloat = Vector3.Zero;
        /// <summary>
        /// Screen-size factor: the gizmo's distance along the camera's forward vector times 0.05,
        /// so the gizmo keeps about the same size on screen. E.g. 60 units ahead gives 3.
        /// </summary>
        float scale = 0;

        Vector3 initialPosition;
        Vector3 initialScale;
        Quaternion initialRotation;

        bool visible;

        /// <summary>
        /// Axis picked by the last hit test, in world space; Vector3.Zero means nothing was hit,
        /// which is what leaves manipulating false.
        /// </summary>
        Vector3 currentAxis;
        bool manipulating;

        GroupObject transforms;

        VertexPositionColor[] translationLineVertices;

        /// <summary>
        /// Snap cell size in world units; it is truncated to int when snapping, so it must be at
        /// least 1 or the integer division in Translate throws.
        /// </summary>
        float gridSpacing;

        bool snapToGrid;

        /// <summary>
        /// Axis lines run from 0.5 to 3 units out in gizmo space; the plane squares' corners sit at
        /// 2 * lineOffset = 1.
        /// </summary>
        float lineLength = 3.0f;
        float lineOffset = .5f;

        /// <summary>
        /// Only refreshed inside Update's visible, not-dragging branch, so the next mouse delta
        /// covers all movement since the last frame that passed that test.
        /// </summary>
        MouseState mouseState;
        MouseState prevMouseState;

        GizmoMode gizmoMode;

        /// <summary>
        /// Orientation of the gizmo axes. Local takes the first object in the group, so the group
        /// must not be empty; Camera takes only the camera's yaw, keeping the axes level; World
        /// uses no rotation.
        /// </summary>
        Matrix Rotation
        {
            get
            {
                if (orientation == GizmoOrientation.Local)
                {
                    BaseObject bo = EngineGlobals.Scene.GetBaseObject(transforms.Objects[0]);

                    return Matrix.CreateFromQuaternion(bo.Rotation);
                }
                else if (orientation == GizmoOrientation.Camera)
                    return Matrix.CreateRotationY(EngineGlobals.Camera.Yaw);
                else
                    return Matrix.Identity;
            }
        }

        /// <summary>
        /// Maps gizmo space to world: scale, then the orientation's rotation, then translation to
        /// position. World orientation skips the rotation, and any other orientation value yields
        /// Identity.
        /// </summary>
        Matrix World
        {
            get
            {
                if (orientation == GizmoOrientation.Local || orientation == GizmoOrientation.Camera)
                    return Matrix.CreateScale(scale) * Rotation * Matrix.CreateTranslation(position);
                else if (orientation == GizmoOrientation.World)
                    return Matrix.CreateScale(scale)* Matrix.CreateTranslation(position);

                return Matrix.Identity;
            }
        }

        BasicEffect lineEffect;

        Quad[] quads;
        BasicEffect quadEffect;

        Color[] axisColors;
        Color highlightColor;

        /// <summary>
        /// Hit box along the X line. With lineLength 3, pos is ((3,0,0) + (0.5,0,0)) / 2 =
        /// (1.75,0,0). The half-length 1.75 * scale makes the box cover local X from 0 to 3.5. The
        /// 0.2 cross-section is in world units and does not scale.
        /// </summary>
        BoundingOrientedBox X_Box
        {
            get
            {
                Vector3 pos = (translationLineVertices[1].Position + Vector3.UnitX / 2.0f) / 2.0f;
                Quaternion q = Quaternion.CreateFromRotationMatrix(Rotation);

                return new BoundingOrientedBox(
                    (Vector3)Vector3.Transform(pos, World),
                    new Vector3(pos.X * scale, .2f, .2f),
                    q
                    );
            }
        }

        /// <summary>
        /// Same construction as X_Box along Y, using the far end of the green axis line (index 7).
        /// </summary>
        BoundingOrientedBox Y_Box
        {
            get
            {
                Vector3 pos = (translationLineVertices[7].Position + Vector3.UnitY / 2.0f) / 2.0f;
                Quaternion q = Quaternion.CreateFromRotationMatrix(Rotation);

                return new BoundingOrientedBox(
                    (Vector3)Vector3.Transform(pos, World),
                    new Vector3(.2f, pos.Y * scale, .2f),
                    q
                    );
            }
        }

        /// <summary>
        /// Same construction as X_Box along Z, using the far end of the blue axis line (index 13).
        /// </summary>
        BoundingOrientedBox Z_Box
        {
            get
            {
                Vector3 pos = (translationLineVertices[13].Position + Vector3.UnitZ / 2.0f) / 2.0f;
                Quaternion q = Quaternion.CreateFromRotationMatrix(Rotation);

                return new BoundingOrientedBox(
                    (Vector3)Vector3.Transform(pos, World),
                    new Vector3(.2f, .2f, pos.Z * scale),
                    q
                    );
            }
        }
        
        /// <summary>
        /// Extra hit volume near the X line's end. Translate centres it half a unit past the tip
        /// (local 3.5) with radius scale/2, Rotate centres it on the tip, and Scale uses radius
        /// 0.75 * scale. Math.Max keeps the radius at least 0.001 even when scale is zero or
        /// negative. An unlisted mode yields an empty sphere at the origin.
        /// </summary>
        BoundingSphere X_Sphere
        {
            get
            {
                switch(gizmoMode)
                {
                    case GizmoMode.Translate:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[1].Position + (Vector3.UnitX / 2.0f), World), Math.Max(scale / 2.0f, 0.001f));
                    case GizmoMode.Rotate:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[1].Position, World), Math.Max(scale / 2.0f, 0.001f));
                    case GizmoMode.Scale:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[1].Position + (Vector3.UnitX / 2.0f), World), Math.Max(scale / 4.0f * 3.0f, 0.001f));
                }

                return new BoundingSphere();
            }
        }

        /// <summary>
        /// Same per-mode sphere as X_Sphere, built on the Y line's end vertex.
        /// </summary>
        BoundingSphere Y_Sphere
        {
            get
            {
                switch(gizmoMode)
                {
                    case GizmoMode.Translate:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[7].Position + (Vector3.UnitY / 2.0f), World), Math.Max(scale / 2.0f, 0.001f));
                    case GizmoMode.Rotate:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[7].Position, World), Math.Max(scale / 2.0f, 0.001f));
                    case GizmoMode.Scale:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[7].Position + (Vector3.UnitY / 2.0f), World), Math.Max(scale / 4.0f * 3.0f, 0.001f));
                }

                return new BoundingSphere();
            }
        }
        /// <summary>
        /// Same per-mode sphere as X_Sphere, built on the Z line's end vertex.
        /// </summary>
        BoundingSphere Z_Sphere
        {
            get
            {
                switch(gizmoMode)
                {
                    case GizmoMode.Translate:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[13].Position + (Vector3.UnitZ / 2.0f), World), Math.Max(scale / 2.0f, 0.001f));
                    case GizmoMode.Rotate:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[13].Position, World), Math.Max(scale / 2.0f, 0.001f));
                    case GizmoMode.Scale:
                        return new BoundingSphere(Vector3.Transform(translationLineVertices[13].Position + (Vector3.UnitZ / 2.0f), World), Math.Max(scale / 4.0f * 3.0f, 0.001f));
                }

                return new BoundingSphere();
            }
        }

        /// <summary>
        /// These start-of-drag values are overwritten by HandleInput and TransformsChanged, so a
        /// value set here lasts only until one of those runs.
        /// </summary>
        public Vector3 InitialPosition
        {
            get { return initialPosition; }
            set { initialPosition = value; }
        }
        public Vector3 InitialScale
        {
            get { return initialScale; }
            set { initialScale = value; }
        }
        public Quaternion InitialRotation
        {
            get { return initialRotation; }
            set { initialRotation = value; }
        }

        /// <summary>
        /// True from a press that hit an axis until the button is released.
        /// </summary>
        public bool Manipulating { get { return manipulating; } }
        public GizmoOrientation Oritentation { get { return orientation; } set { orientation = value; } }

        public float GridSpacing { get { return gridSpacing; } set { gridSpacing = value; } }
        public bool SnapToGrid { get { return snapToGrid; } set { snapToGrid = value; } }

        public GizmoMode GizmoMode { get { return gizmoMode; } set { gizmoMode = value; } }

        /// <summary>
        /// Assigning a group copies its position into positionFloat and subscribes
        /// TransformsChanged to its Changed event. A null group is accepted: Draw then returns
        /// early, and Update treats the gizmo as hidden.
        /// </summary>
        public virtual GroupObject Transforms
        {
            get { return transforms; }
            set
            {
                transforms = value;

                if (transforms != null)
                {
                    positionFloat = transforms.Position;
                    transforms.Changed += TransformsChanged;
                }
            }
        }

        /// <summary>
        /// Loads the three mode models from EditorGlobals.EditorContent and builds effects on
        /// EngineGlobals.GraphicsDevice, so both must be ready before construction.
        /// </summary>
        public Gizmo()
        {
            models[0] = EditorGlobals.EditorContent.Load<Model>("Editor\\gizmo_translate");
            models[1] = EditorGlobals.EditorContent.Load<Model>("Editor\\gizmo_rotate");
            models[2] = EditorGlobals.EditorContent.Load<Model>("Editor\\gizmo_scale");

            modelLocalSpace[0] = Matrix.CreateWorld(new Vector3(lineLength, 0, 0), Vector3.Left, Vector3.Up);
            modelLocalSpace[1] = Matrix.CreateWorld(new Vector3(0, lineLength, 0), Vector3.Down, Vector3.Left);
            modelLocalSpace[2] = Matrix.CreateWorld(new Vector3(0, 0, lineLength), Vector3.Forward, Vector3.Up);

            //line effect
            lineEffect = new BasicEffect(EngineGlobals.GraphicsDevice);
            lineEffect.VertexColorEnabled = true;
            lineEffect.AmbientLightColor = Vector3.One;
            lineEffect.EmissiveColor = Vector3.One;

            // Runs before the quad effect setup because it sets highlightColor, which the quad
            // colour reads below; moved later, the quads would get the default colour.
            CreateLines();

            //quad effect            
            quadEffect = new BasicEffect(EngineGlobals.GraphicsDevice);
            quadEffect.EnableDefaultLighting();
            quadEffect.World = Matrix.Identity;

            quadEffect.DiffuseColor = highlightColor.ToVector3();
            quadEffect.Alpha = .5f;

            // Absolute bone transforms of the translate model, copied once here.
            bones = new Matrix[models[0].Bones.Count];
            models[0].CopyAbsoluteBoneTransformsTo(bones);

            // Assigned through the property so positionFloat is initialised and TransformsChanged
            // is subscribed.
            Transforms = new GroupObject();

            this.GizmoMode = GizmoMode.Translate;

            gridSpacing = 100.0f;
        }

        /// <summary>
        /// Builds the axis colours, the three plane quads and the 18-vertex line list. Vertices
        /// come in pairs, six per axis: the main line from lineOffset to lineLength, then two
        /// segments from linePos on that axis toward the corners of its two plane squares. The hit
        /// volumes read indices 1, 7 and 13, the far end of each main line, so this order must be
        /// kept.
        /// </summary>
        void CreateLines()
        {
            axisColors = new Color[] { Color.Red, Color.Green, Color.Blue };
            highlightColor = Color.Gold;

            // d = 2 * lineOffset = 1, the same as linePos, so each quad's side matches the
            // distance where the short segments leave the axes.
            float d = lineOffset * 2.0f;

            quads = new Quad[]
            {
                //Z= 0
                new Quad (new Vector3 (lineOffset, lineOffset, 0), Vector3.Backward, Vector3.Up, d, d),
                //Y = 0
                new Quad (new Vector3(lineOffset, 0, lineOffset), Vector3.Up, Vector3.Right, d, d),  
                //X = 0
                new Quad (new Vector3(0, lineOffset, lineOffset), Vector3.Right, Vector3.Up, d, d)
            };

            // Capacity 18: six vertices for each of three axes.
            List<VertexPositionColor> vlist = new List<VertexPositionColor>(6 * 3);

            Color red = axisColors[0];
            Color green = axisColors[1];
            Color blue = axisColors[2];
            float linePos = lineOffset * 2;

            vlist.Add(new VertexPositionColor(new Vector3(lineOffset, 0, 0), red));
            vlist.Add(new VertexPositionColor(new Vector3(lineLength, 0, 0), red));

            // X side of the XY square, from (1,0,0) to corner (1,1,0); the green pair from (0,1,0)
            // to (1,1,0) closes the same corner.
            vlist.Add(new VertexPositionColor(new Vector3(linePos, 0, 0), red));
            vlist.Add(new VertexPositionColor(new Vector3(linePos, linePos, 0), red));

            vlist.Add(new VertexPositionColor(new Vector3(linePos, 0, 0), red));
            vlist.Add(new VertexPositionColor(new Vector3(linePos, 0, linePos), red));

            vlist.Add(new VertexPositionColor(new Vector3(0, lineOffset, 0), green));
            vlist.Add(new VertexPositionColor(new Vector3(0, lineLength, 0), green));

            vlist.Add(new VertexPositionColor(new Vector3(0, linePos, 0), green));
            vlist.Add(new VertexPositionColor(new Vector3(linePos, linePos, 0), green));

            vlist.Add(new VertexPositionColor(new Vector3(0, linePos, 0), green));
            vlist.Add(new VertexPositionColor(new Vector3(0, linePos, linePos), green));
            

            vlist.Add(new VertexPositionColor(new Vector3(0, 0, lineOffset), blue));
            vlist.Add(new VertexPositionColor(new Vector3(0, 0, lineLength), blue));

            vlist.Add(new VertexPositionColor(new Vector3(0, 0, linePos), blue));
            vlist.Add(new VertexPositionColor(new Vector3(linePos, 0, linePos), blue));

            vlist.Add(new VertexPositionColor(new Vector3(0, 0, linePos), blue));
            vlist.Add(new VertexPositionColor(new Vector3(0, linePos, linePos), blue));

            translationLineVertices = vlist.ToArray();
        }
       
        /// <summary>
        /// Handles the group's Changed event. It resyncs the unsnapped position and start-of-drag
        /// snapshot to the group's current values, and shows the gizmo only while the group holds
        /// at least one object.
        /// </summary>
        void TransformsChanged(object sender, EventArgs e)
        {
            positionFloat = transforms.Position;
            initialPosition = transforms.Position;
            initialRotation = transforms.Rotation;
            visible = (transforms.Count > 0);
        }

        /// <summary>
        /// Runs on the frame the left button goes down. It tests the mouse ray against each axis's
        /// box and sphere, X first, then Y, then Z, so overlapping volumes go to the earliest axis.
        /// In Rotate mode the chosen axis is always the world unit axis, and the orientation goes
        /// to UpdateRotations later. In other modes, Local and Camera orientation turn the axis by
        /// Rotation here.
        /// </summary>
        void HandleInput()
        {            
            Ray ray = EngineGlobals.GetMouseRay();
            currentAxis = Vector3.Zero;

            if (GizmoMode == GizmoMode.Rotate)
            {
                if (X_Box.Intersects(ref ray) != null || X_Sphere.Intersects(ray) != null)
                {
                    currentAxis = Vector3.UnitX;
                    gizmoAxis = GizmoAxis.X;
                }
                else if (Y_Box.Intersects(ref ray) != null || Y_Sphere.Intersects(ray) != null)
                {
                    currentAxis = Vector3.UnitY;
                    gizmoAxis = GizmoAxis.Y;
                }
                else if (Z_Box.Intersects(ref ray) != null || Z_Sphere.Intersects(ray) != null)
                {
                    currentAxis = Vector3.UnitZ;
                    gizmoAxis = GizmoAxis.Z;
                }
            }
            else
            {
                if (X_Box.Intersects(ref ray) != null || X_Sphere.Intersects(ray) != null)
                {
                    if (orientation == GizmoOrientation.Local || orientation == GizmoOrientation.Camera)
                    {
                        currentAxis = Vector3.Transform(Vector3.UnitX, Rotation);
                        gizmoAxis = GizmoAxis.X;
                    }
                    else
                    {
                        currentAxis = Vector3.UnitX;
                        gizmoAxis = GizmoAxis.X;
                    }
                }
                else if (Y_Box.Intersects(ref ray) != null || Y_Sphere.Intersects(ray) != null)
                {
                    if (orientation == GizmoOrientation.Local || orientation == GizmoOrientation.Camera)
                    {
                        currentAxis = Vector3.Transform(Vector3.UnitY, Rotation);
                        gizmoAxis = GizmoAxis.Y;
                    }
                    else
                    {
                        currentAxis = Vector3.UnitY;
                        gizmoAxis = GizmoAxis.Y;
                    }
                }
                else if (Z_Box.Intersects(ref ray) != null || Z_Sphere.Intersects(ray) != null)
                {
                    if (orientation == GizmoOrientation.Local || orientation == GizmoOrientation.Camera)
                    {
                        currentAxis = Vector3.Transform(Vector3.UnitZ, Rotation);
                        gizmoAxis = GizmoAxis.Z;
                    }
                    else
                    {
                        currentAxis = Vector3.UnitZ;
                        gizmoAxis = GizmoAxis.Z;
                    }
                }
            }

            manipulating = (currentAxis != Vector3.Zero);

            // Snapshot the group's state at the start of the drag.
            if (manipulating)
            {
                initialPosition = Transforms.Position;
                initialRotation = Transforms.Rotation;
            }
        }

        /// <summary>
        /// Projects the gizmo origin and a point one unit along currentAxis to screen pixels; their
        /// normalised difference is the axis's on-screen direction. The dot with the mouse delta
        /// gives the signed pixels moved along it, scaled by scale/38 so drag speed follows the
        /// gizmo's screen size. E.g. a 19-pixel drag along the axis with scale 4 moves 19 * 4 / 38
        /// = 2 units.
        /// </summary>
        void Translate()
        {
            ICamera camera = EngineGlobals.Camera;
            Matrix m = Matrix.CreateTranslation(positionFloat);

            Vector3 projOrigin = EngineGlobals.GraphicsDevice.Viewport.Project(Vector3.Zero, camera.Projection, camera.View, m);
            Vector3 projectedAxis = EngineGlobals.GraphicsDevice.Viewport.Project(currentAxis, camera.Projection, camera.View, m);
            
            Vector3 direction = Vector3.Normalize(projectedAxis - projOrigin);

            float str = Vector3.Dot(direction, new Vector3(mouseDifference, 0));

            Vector3 displacement = currentAxis * str * (scale / 38.0f);

            // View * Projection gives a world-space frustum; a displacement whose result would
            // leave it is dropped for that frame, not clamped.
            BoundingFrustum frustum = new BoundingFrustum(camera.View * camera.Projection);

            //make sure the object remains in the frustum
            if (frustum.Contains(transforms.Position + displacement) == ContainmentType.Contains)
            {
                if (currentAxis.Y == 0)
                    displacement.Y = 0; //don't move in y unless that's the current axis.

                // Snap when the grid option is on, or while Left Control is the only key held; any
                // extra key held turns it off.
                bool snap = snapToGrid || (Keyboard.GetState().IsKeyDown(Keys.LeftControl) == true && Keyboard.GetState().GetPressedKeys().Length == 1);

                if (snap)
                {
                    positionFloat += displacement;
                    // Rounds each component toward zero with integer division, then scales back.
                    // With gridSpacing 100, positionFloat.X 250.7 gives 250 / 100 = 2, so X = 200;
                    // -130 gives -1, so -100.
                    transforms.Position = new Vector3((int)positionFloat.X / (int)gridSpacing, (int)positionFloat.Y / (int)gridSpacing, (int)positionFloat.Z / (int)gridSpacing);
                    transforms.Position *= gridSpacing;
                }
                else
                {
                    // positionFloat follows the unsnapped move, so a later switch to snapping
                    // starts from the real position.
                    transforms.Position += displacement;
                    positionFloat = transforms.Position;
                }
            }
        }

        /// <summary>
        /// Uses horizontal mouse movement only, one degree per pixel: a 15-pixel drag right turns
        /// 15° (about 0.262 rad) about currentAxis. The second argument is true for Local and
        /// Camera orientation and false for World.
        /// </summary>
        void Rotate()
        {
            float str = MathHelper.ToRadians(mouseDifference.X / 1.0f);

                transforms.UpdateRotations(
                    Quaternion.CreateFromAxisAngle(currentAxis, str),
                    orientation == GizmoOrientation.Local || orientation == GizmoOrientation.Camera
                    ); 
        }

        /// <summary>
        /// Uses the same screen-space axis projection as Translate. The pixels moved along the axis
        /// are multiplied by scale and divided by 1000 before UpdateScale; e.g. 10 pixels with
        /// scale 2 passes 0.02.
        /// </summary>
        void Scale()
        {
            ICamera camera = EngineGlobals.Camera;
            Matrix m = Matrix.CreateTranslation(positionFloat);

            Vector3 projOrigin = EngineGlobals.GraphicsDevice.Viewport.Project(Vector3.Zero, camera.Projection, camera.View, m);
            Vector3 projectedAxis = EngineGlobals.GraphicsDevice.Viewport.Project(currentAxis, camera.Projection, camera.View, m);

            Vector3 direction = Vector3.Normalize(projectedAxis - projOrigin);

            float str = Vector3.Dot(direction, new Vector3(mouseDifference, 0)) * scale;

            transforms.UpdateScale(str / 1000.0f);
        }

        /// <summary>
        /// Per-frame input step. While dragging is true, or nothing is selected, the mouse is not
        /// read and prevMouseState is not refreshed. A press edge with no drag running starts a hit
        /// test, and a held button feeds the mode's handler. A release edge ends the drag; in
        /// Rotate mode it also asks the group to recompute its bounds.
        /// </summary>
        public virtual void Update(bool dragging, ICamera camera)
        {
            visible = (transforms != null && transforms.Count > 0);

            // Uses the position stored by the previous Draw, so the hit tests this frame match
            // what was last drawn.
            scale = Vector3.Dot(position - camera.Position, camera.Forward) * 0.05f;

            if (visible && !dragging)
            {
                mouseState = Mouse.GetState();

                mouseDifference = new Vector2(mouseState.X - prevMouseState.X, mouseState.Y - prevMouseState.Y);

                // Only on the frame the button goes down, and only when no drag is running.
                if (mouseState.LeftButton == ButtonState.Pressed && prevMouseState.LeftButton == ButtonState.Released&&!manipulating)
                {
                    HandleInput();
                }
                else if (mouseState.LeftButton == ButtonState.Pressed && prevMouseState.LeftButton == ButtonState.Pressed)
                {
                    if (manipulating)
                    {
                        if (gizmoMode == GizmoMode.Translate)
                            Translate();
                        else if (gizmoMode == GizmoMode.Rotate)
                            Rotate();
                        else if (gizmoMode == GizmoMode.Scale)
                            Scale();
                    }
                }
                else if (mouseState.LeftButton == ButtonState.Released && prevMouseState.LeftButton == ButtonState.Pressed)
                {
                    if (manipulating)
                    {
                        manipulating = false;

                        if (gizmoMode == GizmoMode.Rotate)
                            transforms.UpdateBounds();
                    }
                }

                prevMouseState = mouseState;
            }
        }

        /// <summary>
        /// Queues a red bounding box for each selected object through ShapeRenderer; Draw skips
        /// this during a drag.
        /// </summary>
        void DrawBoxes()
        {
            for (int i = 0; i < transforms.Count; i++)
            {
                BoundingBox bounds = EngineGlobals.Scene.GetBaseObject(transforms.Objects[i]).Bounds;

                ShapeRenderer.AddBoundingBox(bounds, Color.Red);
            }
        }

        /// <summary>
        /// Refreshes the group, then places the gizmo. In Rotate mode it goes at the group's
        /// position when the group rotates per object and at its rotation origin otherwise; in
        /// other modes it goes at the group's position. Nothing is drawn while hidden.
        /// </summary>
        public virtual void Draw()
        {
            if(transforms==null)
                return;
            transforms.Update();

            if (GizmoMode == GizmoMode.Rotate)
                position = transforms.RotatePerObject ? transforms.Position : transforms.RotationOrigin;
            else
                position = transforms.Position;

            if (visible)
            {                
                ICamera camera = EngineGlobals.Camera;

                if (!manipulating)
                    DrawBoxes();

                // Recomputed from the position just set, so this frame's drawing matches it.
                scale = Vector3.Dot(position - camera.Position, camera.Forward) * 0.05f;

                // Depth testing is turned off so the gizmo shows through scene geometry; the end
                // of this method sets Default again.
                EngineGlobals.GraphicsDevice.DepthStencilState = DepthStencilState.None;

                lineEffect.World = World;
                lineEffect.View = camera.View;
                lineEffect.Projection = camera.Projection;

                lineEffect.CurrentTechnique.Passes[0].Apply();
                // 18 vertices as a line list give 9 segments: three axis lines and six edges of
                // the plane squares.
                EngineGlobals.GraphicsDevice.DrawUserPrimitives<VertexPositionColor>(PrimitiveType.LineList, translationLineVertices, 0, translationLineVertices.Length / 2);

                if (gizmoMode == GizmoMode.Translate || gizmoMode == GizmoMode.Scale)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // The mode model is drawn three times, once per axis, through the same
                        // effect objects, so the world matrix and colour must be set on every part
                        // right before each mesh.Draw. The cast assumes the model's parts use
                        // BasicEffect and throws otherwise.
                        foreach (ModelMesh mesh in models[(int)gizmoMode].Meshes)
                        {
                            foreach (ModelMeshPart mmp in mesh.MeshParts)
                            {
                                BasicEffect be = (BasicEffect)mmp.Effect;

                                Vector3 color = axisColors[i].ToVector3();

                                if (gizmoMode == GizmoMode.Translate)
                                    be.World = modelLocalSpace[i] * World;
                                else
                                    be.World = modelLocalSpace[i] * World;

                                be.DiffuseColor = color;
                                be.EmissiveColor = color;
                                be.EnableDefaultLighting();

                                be.View = camera.View;
                                be.Projection = camera.Projection;
                            }

                            mesh.Draw();
                        }
                    }
                }
                else if (gizmoMode == GizmoMode.Rotate)
                {
                    // Same per-axis drawing as above, using the rotate model.
                    for (int i = 0; i < 3; i++)
                    {
                        foreach (ModelMesh mesh in models[(int)gizmoMode].Meshes)
                        {
                            foreach (ModelMeshPart mmp in mesh.MeshParts)
                            {
                                BasicEffect be = (BasicEffect)mmp.Effect;

                                Vector3 color = axisColors[i].ToVector3();

                                be.World = modelLocalSpace[i] * World;
                                be.DiffuseColor = color;
                                be.EmissiveColor = color;
                                be.EnableDefaultLighting();

                                be.View = camera.View;
                                be.Projection = camera.Projection;
                            }

                            mesh.Draw();
                        }
                    }
                }

                EngineGlobals.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            }
        }
    }
}
