/*
 * Gizmo settings: transform mode, active axis (or None), and orientation frame.
 */
namespace SceneEditor
{
    public enum GizmoMode { Translate, Rotate, Scale };
    public enum GizmoAxis { X, Y, Z, None };
    public enum GizmoOrientation { Local, World, Camera };
}
