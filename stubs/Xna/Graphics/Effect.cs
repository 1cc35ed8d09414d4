// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): effects. No shader runs: a technique has one
// pass whose Apply does nothing, and effect properties are plain storage.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>An effect with one technique of one pass.</summary>
    public class Effect : IDisposable
    {
        protected Effect(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
            CurrentTechnique = new EffectTechnique();
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public EffectTechnique CurrentTechnique { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>A technique: its passes.</summary>
    public sealed class EffectTechnique
    {
        internal EffectTechnique()
        {
            Passes = new ReadOnlyCollection<EffectPass>(new[] { new EffectPass() });
        }

        public ReadOnlyCollection<EffectPass> Passes { get; private set; }
    }

    /// <summary>A pass; applying it draws nothing.</summary>
    public sealed class EffectPass
    {
        internal EffectPass()
        {
        }

        public void Apply()
        {
        }
    }

    /// <summary>An effect with world, view and projection matrices.</summary>
    public interface IEffectMatrices
    {
        Matrix World { get; set; }
        Matrix View { get; set; }
        Matrix Projection { get; set; }
    }

    /// <summary>The basic lit, coloured or textured effect; every property is stored only.</summary>
    public class BasicEffect : Effect, IEffectMatrices
    {
        public BasicEffect(GraphicsDevice device)
            : base(device)
        {
            World = View = Projection = Matrix.Identity;
            DiffuseColor = Vector3.One;
            Alpha = 1f;
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public bool VertexColorEnabled { get; set; }
        public bool TextureEnabled { get; set; }
        public Texture2D Texture { get; set; }
        public bool LightingEnabled { get; set; }
        public Vector3 AmbientLightColor { get; set; }
        public Vector3 EmissiveColor { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public float Alpha { get; set; }

        /// <summary>Turns lighting on (the three default lights are not modelled).</summary>
        public void EnableDefaultLighting()
        {
            LightingEnabled = true;
        }
    }

    /// <summary>The alpha test effect; every property is stored only.</summary>
    public class AlphaTestEffect : Effect, IEffectMatrices
    {
        public AlphaTestEffect(GraphicsDevice device)
            : base(device)
        {
            World = View = Projection = Matrix.Identity;
            AlphaFunction = CompareFunction.Greater;
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public CompareFunction AlphaFunction { get; set; }
        public int ReferenceAlpha { get; set; }
    }
}
