using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using Microsoft.Xna.Framework.Input;
using SceneEngine;

namespace SceneEditor.Tests
{
    /// <summary>Scaffolding the tests share: parts made without their game, private members, folders and compiled content.</summary>
    public static class TestSupport
    {
        public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>An object made without running its constructor, and never finalized.</summary>
        public static T Bare<T>()
        {
            T value = (T)FormatterServices.GetUninitializedObject(typeof(T));
            GC.SuppressFinalize(value);
            return value;
        }

        /// <summary>An Editor made without its game, holding the given fields (name, value, name, value, ...).</summary>
        public static Editor BareEditor(params object[] namesAndValues)
        {
            Editor editor = Bare<Editor>();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                editor.Set((string)namesAndValues[i], namesAndValues[i + 1]);
            return editor;
        }

        /// <summary>A Gizmo made without its game whose Transforms group holds the selected objects.</summary>
        public static Gizmo BareGizmo(params string[] selected)
        {
            Gizmo gizmo = Bare<Gizmo>();
            gizmo.Transforms = new GroupObject();
            foreach (string name in selected)
                gizmo.Transforms.Add(name);
            return gizmo;
        }

        public static void Set(this object target, string field, object value)
        {
            target.GetType().GetField(field, Private).SetValue(target, value);
        }

        public static T Get<T>(this object target, string field)
        {
            return (T)target.GetType().GetField(field, Private).GetValue(target);
        }

        /// <summary>Calls a private method of target; a Type as target calls a static method of that type.</summary>
        public static object Call(this object target, string method, params object[] args)
        {
            Type type = target as Type;
            return (type ?? target.GetType()).GetMethod(method, Private).Invoke(type == null ? target : null, args);
        }

        /// <summary>In the test host MSBuild finds its toolset only from the MSBuild.exe beside the tests.</summary>
        public static void UseMSBuildBesideTests()
        {
            Environment.SetEnvironmentVariable("MSBUILD_EXE_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSBuild.exe"));
        }

        /// <summary>A new empty folder under the temp folder.</summary>
        public static string NewTempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SceneEditorTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Repository([CallerFilePath] string file = "")
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(file));
        }

        /// <summary>Writes compiled content (XNB): the header, the readers' list, then the primary object written by content.</summary>
        public static void WriteXnb(string path, Action<BinaryWriter> content, params string[] readers)
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(Encoding.ASCII.GetBytes("XNBw"));
                writer.Write((byte)5);
                writer.Write((byte)0);
                writer.Write(0);
                writer.Write((byte)readers.Length);
                foreach (string reader in readers)
                {
                    writer.Write(reader);
                    writer.Write(0);
                }
                writer.Write((byte)0);  // no shared resources
                writer.Write((byte)1);  // the primary object, read by the first reader
                content(writer);
                stream.Position = 6;
                writer.Write((int)stream.Length);
                File.WriteAllBytes(path, stream.ToArray());
            }
        }
    }

    /// <summary>
    /// A real editor form and a Scene wired to a bare Editor (gizmo, undo and redo stacks) by its own SetUpEventHandlers.
    /// Dispose unhooks the editor from the settings and the mouse, which outlive the test.
    /// </summary>
    public abstract class WiredEditor : IDisposable
    {
        protected readonly UI.Editor form = new UI.Editor();
        protected readonly Scene scene = new Scene();
        protected readonly Gizmo gizmo = TestSupport.BareGizmo();
        protected readonly Editor editor;

        protected WiredEditor()
        {
            editor = TestSupport.BareEditor("editor", form, "scene", scene, "gizmo", gizmo, "undoActions", new StackList(50), "redoActions", new StackList(50));
            editor.Call("SetUpEventHandlers");
        }

        public void Dispose()
        {
            Preferences.Default.PropertyChanged -= (PropertyChangedEventHandler)Delegate.CreateDelegate(typeof(PropertyChangedEventHandler), editor, "Default_PropertyChanged");
            Mouse.WindowHandle = IntPtr.Zero;
            form.Dispose();
        }
    }
}
