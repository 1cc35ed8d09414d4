/*
 * Draws one model from the editor's model manager into this control, slowly spinning it about the
 * vertical axis. Setting ModelName fills the bone transforms and a camera aimed at the model's
 * bounding sphere. OnCreateControl builds the projection and starts the timer. Draw relies on both
 * having run. Because the graphics device is shared through EngineGlobals, Draw swaps in its own
 * viewport and rasterizer state, then presents the image to this control's window handle.
 */
using SceneEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using EngineGlobals = SceneEngine.EngineGlobals;

namespace SceneEditor.UI
{
    /// <summary>
    /// Control for previewing a model.
    /// </summary>
    public class PreviewControl : ViewportControl
    {
        /// <summary>
        /// Drives the spin angle; it is null until OnCreateControl runs.
        /// </summary>
        Stopwatch timer;

        string modelName;

        /// <summary>
        /// Absolute transform of each bone, indexed by a mesh's ParentBone.Index in Draw.
        /// </summary>
        Matrix[] bones;
        Matrix projection;
        Matrix view;

        public string ModelName
        {
            get { return modelName; }
            set
            {
                // Stored first, so a null or empty name keeps the old matrices and Draw shows only
                // the background.
                modelName = value;

                // Compute camera matrices.
                if (!string.IsNullOrEmpty(modelName))
                {
                    // Read directly here, while Draw checks ContainsKey first.
                    Model model = EditorGlobals.ModelManager.Models[modelName];
                    // If Tag is not a ModelInformation, `as` yields null and reading
                    // BoundingSphere throws.
                    BoundingSphere sphere = (model.Tag as ModelInformation).BoundingSphere;

                    bones = new Matrix[model.Bones.Count];
                    model.CopyAbsoluteBoneTransformsTo(bones);

                    // The eye sits on the (1,1,1) diagonal, 3.5 radii from the centre. For
                    // example, a radius of 2 gives a distance of 7, with each offset about 4.04.
                    view = Matrix.CreateLookAt(sphere.Center + Vector3.Normalize(Vector3.One) * sphere.Radius * 3.5f,
                                               sphere.Center, Vector3.Up);
                }
            }
        }

        protected override void OnCreateControl()
        {
            // Computed once from the size at creation and not updated on resize.
            float aspectRatio = (float)ClientSize.Width / (float)ClientSize.Height;
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                                                             aspectRatio,
                                                             .1f, 10000);

            timer = Stopwatch.StartNew();
        }

        public void Draw()
        {
            // Saved because the device is shared, and restored at the end.
            Viewport oldViewport = EngineGlobals.GraphicsDevice.Viewport;
            EngineGlobals.GraphicsDevice.Viewport = new Viewport(0, 0,
                                                              ClientSize.Width,
                                                              ClientSize.Height);

            EngineGlobals.GraphicsDevice.Clear(Color.CornflowerBlue);
            // Both faces are drawn. At the end the state is set to CullCounterClockwise rather
            // than to its earlier value.
            EngineGlobals.GraphicsDevice.RasterizerState = RasterizerState.CullNone;

            if (!string.IsNullOrEmpty(modelName) && 
                EditorGlobals.ModelManager.Models.ContainsKey(modelName))
            {
                // 0.7 radians per second, so after 10 seconds the angle is 7 radians.
                float angle = (float)timer.Elapsed.TotalSeconds * .7f;
                Model model = EditorGlobals.ModelManager.Models[modelName];
                foreach (ModelMesh msh in model.Meshes)
                {
                    foreach (IEffectMatrices eff in msh.Effects)
                    {
                        if (eff is AlphaTestEffect)
                        {
                            AlphaTestEffect alphaEffect = eff as AlphaTestEffect;
                            // Pixels with alpha below 200 are discarded.
                            alphaEffect.AlphaFunction = CompareFunction.GreaterEqual;
                            alphaEffect.ReferenceAlpha = 200;
                        }

                        if (eff is BasicEffect)
                        {
                            BasicEffect basic = eff as BasicEffect;
                            basic.VertexColorEnabled = false;
                        }

                        eff.View = view;
                        eff.Projection = projection;
                        // The spin comes after the bone transform, so it turns about the world Y
                        // axis through the origin.
                        eff.World = bones[msh.ParentBone.Index] * Matrix.CreateRotationY(angle);
                    }

                    foreach ( ModelMeshPart prt in msh.MeshParts)
                    {
                        // Parts with no vertices are skipped.
                        if (prt.NumVertices < 1)
                        {
                            continue;
                        }

                        EngineGlobals.GraphicsDevice.SetVertexBuffer(prt.VertexBuffer, prt.VertexOffset);
                        EngineGlobals.GraphicsDevice.Indices = prt.IndexBuffer;

                        // Render the part
                        Effect effect = prt.Effect;
                        EffectTechnique technique = effect.CurrentTechnique;
                        int passes = technique.Passes.Count;
                        for (int pass = 0; pass < passes; pass++)
                        {
                            technique.Passes[pass].Apply();
                            EngineGlobals.GraphicsDevice.DrawIndexedPrimitives(
                                PrimitiveType.TriangleList,
                                0,
                                0,
                                prt.NumVertices,
                                prt.StartIndex,
                                prt.PrimitiveCount);
                        }
                    }
                }
            }

            Rectangle clientBounds = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            // Copies the rendered area into this control's window.
            EngineGlobals.GraphicsDevice.Present(clientBounds, null, Handle);

            EngineGlobals.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            EngineGlobals.GraphicsDevice.Viewport = oldViewport;
        }
    }
}
