namespace SceneEditor.UI
{
    /// <summary>
    /// Names a new scene object: the name entry form with its own caption and prompt. tbText comes
    /// prefilled with a free name; the caller shows the form again while the name is taken.
    /// </summary>
    public class NewModelForm : TextEntryForm
    {
        public NewModelForm()
        {
            Text = "New Object";
            lblText.Text = "Object Name:";
        }
    }
}
