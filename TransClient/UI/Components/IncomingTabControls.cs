/*
 * Shows incoming files in a grid and lets the user filter them by category and open, delete or
 * copy the selected ones. IncomingFiles is the master list, and the grid is rebound to a new
 * BindingList made from either that list or a filtered subset. Outside code changes the list
 * through ManipulateFileListView, which applies the change and then rebinds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Tools;

namespace TransClient.UI.Components
{
    public partial class IncomingTabControls : UserControl
    {
        public IncomingTabControls()
        {
            InitializeComponent();
            // Starts empty, so the filter and the buttons work before any files are added.
            IncomingFiles = new List<FileDownload>();
        }

        public List<FileDownload> IncomingFiles { get; private set; }

        public SplitContainer Splitter { get { return splitContainerIncoming; } }

        public ComboBox CategoryFilterCb { get { return filetypeCategoryFilterCb; } }

        public DevComponents.DotNetBar.Controls.DataGridViewX FilesListView { get { return incomingFilesListView; } }

        public ImageList FileIconsList { get { return fileIconsList; } }

        /// <summary>
        /// List.Clear raises no change event, so the grid is not told to refresh until the next
        /// rebind.
        /// </summary>
        public void ClearIncomingFilesList()
        {
            IncomingFiles.Clear();
        }

        private void filetypeCategoryFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast assumes every combo box item is a string, compared as-is with each file's
            // Group.
            string selectedCategory = (string)filetypeCategoryFilterCb.Items[filetypeCategoryFilterCb.SelectedIndex];
            List<FileDownload> filtered = FilterElements(selectedCategory);

            incomingFilesListView.InvokeIfRequired(iflv =>
            {
                // If nothing matches, the full list is shown: picking a category that no file
                // belongs to shows every file, not an empty grid.
                iflv.DataSource = new BindingList<FileDownload>(filtered.Count>0 ? filtered : IncomingFiles);
            });
        }

        private List<FileDownload> FilterElements(string selectedCategory)
        {
            return IncomingFiles.Where(i => i.Group == selectedCategory).ToList();
        }

        private void showFileBtn_Click(object sender, EventArgs e)
        {
            // Only the first selected row is opened, and with no selection the click does nothing.
            DataGridViewRow row = incomingFilesListView.SelectedRows.Cast<DataGridViewRow>().FirstOrDefault();
            DisplayManipulator displayManipulator = new DisplayManipulator(new MessageBoxUserInteractor(), TransSettingsProvider.Instance, new TransConfig());

            if (row != null)
            {
                FileDownload selectedFile = (FileDownload)row.DataBoundItem;
                displayManipulator.ShowFileContent(selectedFile.Path);
            }
         }

        private void deleteFilesBtn_Click(object sender, EventArgs e)
        {
            var selectedItems = incomingFilesListView.SelectedRows.Cast<DataGridViewRow>()
                                         .Select(i => (FileDownload)i.DataBoundItem)
                                         .ToList();

            // Each file is deleted from disk before it is removed from the master list, and the
            // rebind that follows shows the full list whatever category is selected.
            ManipulateFileListView(currentFileList =>
            {
                selectedItems.ForEach(i =>
                {
                    File.Delete(i.Path);
                    currentFileList.Remove(i);
                });
            });
        }

        private void copyFilesToBtn_Click(object sender, EventArgs e)  
        {
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK) return;

            var selectedItems = incomingFilesListView.SelectedRows.Cast<DataGridViewRow>()
                                         .Select(r => (FileDownload)r.DataBoundItem)
                                         .ToList();
            foreach (var selectedFile in selectedItems)
            {
                // The copy keeps the file's Name, and File.Copy without an overwrite flag throws
                // if that name already exists in the folder.
                File.Copy(selectedFile.Path, Path.Combine(folderBrowserDialog1.SelectedPath, selectedFile.Name));
            } 
        }

        /// <summary>
        /// A null manipulator leaves the list unchanged and only rebinds the grid to the full list.
        /// </summary>
        public void ManipulateFileListView(Action<List<FileDownload>> manipulator)
        {
            if (manipulator != null)
                manipulator(IncomingFiles);

            incomingFilesListView.InvokeIfRequired(iflv =>
            {
                iflv.DataSource = new BindingList<FileDownload>(IncomingFiles);
            });
        }
    }
}
