/*
 * Shows a list of levels and reports the one the user picks. The caller sets levels before
 * ShowDialog, Load fills the list box, OK stores the chosen level in SelectedLevel and closes with
 * DialogResult.OK, and Cancel closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
namespace revit_tester
{
    public partial class Form_SelectLevel : Form
    {
        public List<Level> levels = null;
        public Level SelectedLevel = null;
        public Form_SelectLevel()
        {
            InitializeComponent();
        }

        private void Form_SelectLevel_Load(object sender, EventArgs e)
        {
            // Setting DialogResult during Load closes the dialog at once with Abort when no list
            // was given.
            if (levels == null)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                return;
            }
            foreach (Level level in levels)
                listBox_SelectLevel.Items.Add(new MyListboxItem(level.Name, level));
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // OK with nothing selected leaves the dialog open and SelectedLevel unchanged.
            if (listBox_SelectLevel.SelectedItem == null)
                return;
            
               SelectedLevel = (Level)((MyListboxItem)listBox_SelectLevel.SelectedItem).Tag;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// Pairs a level's name with the level itself; the list box shows ToString, so the user
        /// sees the name.
        /// </summary>
        private class MyListboxItem
        {
            public string Text { get; set; }
            public object Tag { get; set; }
            public MyListboxItem(string text, object tag) { Text = text; Tag = tag; }

            public override string ToString()
            {
                return Text;
            }

        }
    }


}
