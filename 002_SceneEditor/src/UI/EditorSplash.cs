/*
 * Lets the user pick a project folder, a game project inside it and one of that project's scene
 * files, or create or delete a scene, and then closes with OK so the caller can read ProjectPath,
 * ContentPath, ScenePath and NewScene. On load, the stored project directory is written into
 * lblDirectoryPath, and SetUpProjects reads that label back to scan each subfolder for a .csproj
 * and .contentproj pair. Each project list item's Tag holds those two paths as a two-element
 * array, with index 0 the .csproj and index 1 the .contentproj. Selecting a project fills the
 * detail labels and the scene list, and rebuilds sceneNames, which the add and remove handlers
 * keep in step with the scene list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Build.Evaluation;
using ComponentFactory.Krypton.Toolkit;
using SceneEngine;

namespace SceneEditor.UI
{
    public partial class EditorSplash : KryptonForm
    {
        

        private string FormatDateTime(DateTime dateTime)
        {
            // Uses a 24-hour clock and then adds the lowercased AM/PM designator, so at 14:05 the
            // time reads "14:05 pm"; day and month names follow the current culture.
            return dateTime.ToString("ddd MMM d HH:mm") + dateTime.ToString(" tt").ToLower();
        }

        private void EditorSplash_Load(object sender, EventArgs e)
        {
            string projectDirectory = string.Empty;

            // This preference value marks a directory that has not yet been chosen; the fallback
            // under the user's documents folder is saved only if it exists, so the check repeats
            // on later launches until one is found.
            if (Preferences.Default.ProjectDirectory == "DefaultProjectDirectory")
            {
                projectDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                projectDirectory = Path.Combine(projectDirectory, @"Visual Studio 2010\Projects");
                if (Directory.Exists(projectDirectory))
                {
                    Preferences.Default.ProjectDirectory = projectDirectory;
                    Preferences.Default.Save();
                }
            }
            else
            {
                projectDirectory = Preferences.Default.ProjectDirectory;
            }
            
            // The label text is the only input to SetUpProjects, so it must be set first; leaving
            // it empty makes SetUpProjects clear the project list and stop.
            if (Directory.Exists(projectDirectory))
            {
                lblDirectoryPath.Text = projectDirectory;
                SetUpProjects();
            }
            else
            {
                lblDirectoryPath.Text = string.Empty;
            }
        }
        private void SetUpForm()
        {

            KryptonListItem item = lbProjects.SelectedItem as KryptonListItem;
            string[] projFiles = item.Tag as string[];
            // The Tag array is built in SetUpProjects; projectFolder comes from the content
            // project's directory, while the name, dates and thumbnail come from the .csproj.
            projectFolder = Path.GetDirectoryName(projFiles[1]);

            DateTime dtLastUpdated = File.GetLastWriteTime(projFiles[0]);
            DateTime dtCreated = File.GetCreationTime(projFiles[0]);

            lblName.Text = Path.GetFileNameWithoutExtension(projFiles[0]);
            lblUpdated.Text = FormatDateTime(dtLastUpdated);
            lblCreated.Text = FormatDateTime(dtCreated);
            SetUpScenes(projFiles);
            string projectDir = Path.GetDirectoryName(projFiles[0]);
            string thumbnailPath = Path.Combine(projectDir, "GameThumbnail.png");

            if (File.Exists(thumbnailPath))
            {
                // The old image is disposed before the new one is assigned; Image.FromFile keeps
                // its file open until the image is disposed.
                pbThumbnail.Image?.Dispose();
                pbThumbnail.Image = Image.FromFile(thumbnailPath);
            }
            

        }
        private void SetUpScenes(string[] tag)
        {
            // Scenes are found under the content project's folder, so tag[1] must be the
            // .contentproj path.
            List<string> sceneList = FindSceneFiles(tag[1]);

            lbScenes.Items.Clear();
            // Rebuilt on every call so that the duplicate-name check in btnAddScene_Click matches
            // the scenes now listed.
            sceneNames = new List<string>();
            foreach (string scenePath in sceneList)
            {
                string name = Path.GetFileNameWithoutExtension(scenePath);
                var item = new KryptonListItem(name);
                item.Tag = scenePath;
                lbScenes.Items.Add(item);
                sceneNames.Add(name);
            }
        }
        private void SetUpProjects()
        {
            lbProjects.Items.Clear();
            string directory = lblDirectoryPath.Text;
            if (String.IsNullOrEmpty(directory))
                return;
            // Only the immediate subfolders are candidates; each one becomes at most one list
            // entry, and FindProjectFiles searches its whole subtree.
            string[] folders = Directory.GetDirectories(directory);
            foreach (string folder in folders)
            {
                string[] projectPath = FindProjectFiles(folder);
                if (projectPath == null)
                    continue;
                // Guards that both paths are set, since SetUpForm and the add and remove handlers
                // index into both.
                if (string.IsNullOrEmpty(projectPath[0]) || string.IsNullOrEmpty(projectPath[1]))
                    continue;
                string projectDirectory = Path.GetDirectoryName(projectPath[0]);
                KryptonListItem newItem = new KryptonListItem(Path.GetFileNameWithoutExtension(projectPath[0]));
                newItem.Tag = new string[] { projectPath[0], projectPath[1] };
                lbProjects.Items.Add(newItem);
            }
            // The list box is sorted, so index 0 is the alphabetically first project, whose
            // details are then loaded.
            if (lbProjects.Items.Count > 0)
            {
                lbProjects.SelectedIndex = 0;
                SetUpForm();
            }
        }
        private List<string> FindSceneFiles(string directory)
        {
            Stack<string> dirs = new Stack<string>();
            List<string> scenePaths = new List<string>();

            // The argument is a file path, so its directory becomes the root of the search.
            dirs.Push(Path.GetDirectoryName(directory));

            // Depth-first walk with an explicit stack; every .scn file in the tree is collected,
            // and each folder's files are added before any of its subfolders are visited.
            while (dirs.Count > 0)
            {

                string dir = dirs.Pop();
                List<string> fileList = new List<string>();
                fileList.AddRange(Directory.GetFiles(dir, "*.scn"));
                foreach (string file in fileList)
                    scenePaths.Add(file);
                string[] subDirs = Directory.GetDirectories(dir);
                foreach (string subDir in subDirs)
                {
                    dirs.Push(subDir);
                }
            }
            return scenePaths;
        }
        private string[] FindProjectFiles(string directory)
        {
            Stack<string> stack = new Stack<string>();
            // Slots persist across folders, so a .csproj in one folder and a .contentproj in a
            // subfolder still pair up; a later match of the same kind overwrites an earlier one.
            string[] retPathList = new string[2];
            string projectPath = string.Empty;
            string contentPath = string.Empty;
            stack.Push(directory);
            while (stack.Count > 0)
            {
                string dir = stack.Pop();
                // Folders that cannot be read are skipped rather than stopping the search.
                try
                {
                    foreach (string file in Directory.GetFiles(dir, "*.*"))
                    {
                        if (Path.GetExtension(file) == ".csproj")
                            retPathList[0] = file;
                        else if (Path.GetExtension(file) == ".contentproj")
                            retPathList[1] = file;
                    }
                }
                catch { }
                // The search stops as soon as both kinds have been found; if the whole tree lacks
                // either one, the method returns null.
                if (!(string.IsNullOrEmpty(retPathList[0])) &&
                    !(string.IsNullOrEmpty(retPathList[1])))
                {
                    return retPathList;
                }
                try
                {
                    foreach (string subdir in Directory.GetDirectories(dir))
                    {
                        stack.Push(subdir);
                    }
                }
                catch { }

            }
            return null;
        }

        private void lbProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbProjects.SelectedIndex == -1)
                return;
            else
                SetUpForm();

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Both a project and a scene must be selected before the dialog can return.
            if (lbProjects.SelectedIndex == -1)
            {
                MessageBox.Show("Please Select a project to load");
                return;
            }
            if (lbScenes.SelectedIndex == -1)
            {
                MessageBox.Show("Please Select a scene to load");
                return;
            }

            var projItem = lbProjects.SelectedItem as KryptonListItem;
            var sceneItem = lbScenes.SelectedItem as KryptonListItem;

            string[] paths = projItem.Tag as string[];
            projectPath = paths[0];
            contentPath = paths[1];
            scenePath = sceneItem.Tag as string;
            // Marks an existing scene as opposed to one just created by btnAddScene_Click.
            newScene = false;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnChangeDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog directoryPath = new FolderBrowserDialog();
            // The browser always starts at the user's documents folder, not at the current project
            // directory.
            directoryPath.SelectedPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (directoryPath.ShowDialog() == DialogResult.OK)
            {
                string path = directoryPath.SelectedPath;

                if (!Directory.Exists(path))
                {
                    lblDirectoryPath.Text = string.Empty;
                    return;
                }

                lblDirectoryPath.Text = path;
                Preferences.Default.ProjectDirectory = path;
                Preferences.Default.Save();
            }
            // Also runs when the browser is cancelled, rescanning the directory already shown in
            // the label.
            SetUpProjects();

        }
        

        private void btnAddScene_Click(object sender, EventArgs e)
        {
            if (lbProjects.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a project from the list of projects", "Selection Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            TextEntryForm form = new TextEntryForm();
            form.Text = "Choose a name for your scene";
            form.lblText.Text = "Name";
            
            bool textIsValid= false;
            DialogResult result;
            // Shows the same form again after a clashing name, keeping the typed text; cancelling
            // at any time leaves without changes. List.Contains compares names case-sensitively.
            while (!textIsValid)
            {
                result = form.ShowDialog();
                if (result != DialogResult.OK )
                    return;
                if (sceneNames.Contains(form.tbText.Text))
                    MessageBox.Show("A scene with that name already exists. Please choose a different name");
                else
                    textIsValid = true;
            }

            var projItem = lbProjects.SelectedItem as KryptonListItem;
            string[] paths = projItem.Tag as string[];

            // New scenes always go into a Scenes folder beside the content project, which
            // AddSceneToContentProject relies on when it builds the item path.
            string contentPath = Path.GetDirectoryName(paths[1]);
            contentPath = Path.Combine(contentPath, "Scenes");
            if (!Directory.Exists(contentPath))
                Directory.CreateDirectory(contentPath);

            string filePath = Path.Combine(contentPath, form.tbText.Text + ".scn");

            // Only a Yes answer lets the existing file be overwritten.
            if (File.Exists(filePath))
            {
                result = MessageBoxHelper.ShowFileExists();
                if (result != DialogResult.Yes)
                    return;
            }
            // An empty Scene is written so the file exists before it is registered in the content
            // project.
            Scene scene = new Scene();
            scene.Save(filePath);
            AddSceneToContentProject(filePath, paths[1]);

            var listItem = new KryptonListItem(form.tbText.Text);
            listItem.Tag = filePath;
            lbScenes.Items.Add(listItem);
            scenePath = filePath;
            // Fills the same outputs as btnEdit_Click, but with NewScene true, and then closes the
            // dialog with OK.
            newScene = true;

            var item = lbProjects.SelectedItem as KryptonListItem;
            string[] projFiles = item.Tag as string[];
            projectPath = projFiles[0];
            this.contentPath = projFiles[1];
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();

        }

        private void btnRemoveScene_Click(object sender, EventArgs e)
        {
            if (lbProjects.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a project from the list of projects", "Selection Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            if (lbScenes.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a scene from the list of scenes", "Selection Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            var projItem = lbProjects.SelectedItem as KryptonListItem;
            string[] paths = projItem.Tag as string[];

            string scenePath = (lbScenes.SelectedItem as KryptonListItem).Tag as string;
            // Confirmation is only requested when the file is present on disk; the list entry and
            // project item are removed either way.
            if (File.Exists(scenePath))
            {
                DialogResult result = MessageBox.Show(string.Format("Are you sure you would like to delete {0}?", Path.GetFileName(scenePath)), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result != DialogResult.Yes)
                    return;
            }
            File.Delete(scenePath);
            sceneNames.Remove(Path.GetFileNameWithoutExtension(scenePath));
            RemoveSceneFromContentProject(scenePath, paths[1]);
            lbScenes.Items.RemoveAt(lbScenes.SelectedIndex);
            // Selects the first remaining scene so a later Open or Remove has a target.
            if (lbScenes.Items.Count > 0)
                lbScenes.SelectedIndex = 0;
            else
                lbScenes.SelectedIndex = -1;

        }

        private void btnRefreshProjects_Click(object sender, EventArgs e)
        {
            SetUpProjects();
        }

        private void btnRefreshScene_Click(object sender, EventArgs e)
        {
            // Rescans only the scene list; the name, dates and thumbnail stay as they are.
            if (lbProjects.SelectedIndex == -1)
                return;
            var item = lbProjects.SelectedItem as KryptonListItem;
            string[] paths = item.Tag as string[];
            SetUpScenes(paths);
        }
        public void AddSceneToContentProject(string filePath, string contentPath)
        {
            ProjectItem item;
            Project contentProject = EditorGlobals.GetProject(contentPath);
            string name = Path.GetFileNameWithoutExtension(filePath);
            string sceneFile = Path.GetFileName(filePath);
            string sceneDir = Path.GetFileName(Path.GetDirectoryName(filePath));
            string scenePath = @"Scenes";

            // The include path is relative to the content project, for example
            // "Scenes\Level1.scn", which matches where btnAddScene_Click writes the file.
            scenePath = Path.Combine(scenePath, sceneFile);

            // AddItem returns a list of created items; the first is the scene entry, and it
            // receives the metadata.
            item = contentProject.AddItem("Compile", scenePath)[0];
            item.SetMetadataValue("Name", name);
            item.SetMetadataValue("Importer", "EngineXmlImporter");
            item.SetMetadataValue("Processor", "EngineSceneProcessor");
            
            contentProject.Save();
        }
        public void RemoveSceneFromContentProject(string filePath, string contentPath)
        {
            Project contentProject = EditorGlobals.GetProject(contentPath);
            // The item's path is relative to the content project's folder, wherever the scene lies.
            string normalizePath = filePath.Substring(Path.GetDirectoryName(contentPath).Length + 1);
            // Only the first Compile item whose include matches exactly, case included, is
            // removed; the project is saved even when no item matches.
            foreach (ProjectItem item in contentProject.GetItems("Compile"))
            {
                if (item.EvaluatedInclude == normalizePath)
                {
                    contentProject.RemoveItem(item);
                    break;
                }
            }
            contentProject.Save();
        }
    }
}
