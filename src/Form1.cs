/*
 * Loads a model and a data point cloud, takes a starting shift and angle, and then runs and saves
 * an Icp2 alignment. Start is enabled only while both clouds are loaded. It builds a new Icp2 from
 * them and calls MakeTree, which unlocks Run and Save. Each Run click adds Iterations more calls
 * on that same object, and Save writes its two clouds to one PCD file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace icpUI
{
    public partial class Form1 : Form
    {
        double[,] model;
        double[,] data;
        Icp2 icp;

        public Form1()
        {
            InitializeComponent();
        }

        private void buttonModel_Click(object sender, EventArgs e)
        {
            model = LoadCloud(model, labelModel);
            // A cancelled or refused load hands back the old cloud, so an earlier successful load
            // is not lost here.
            buttonStart.Enabled = model != null && data != null;
        }

        private void buttonData_Click(object sender, EventArgs e)
        {
            data = LoadCloud(data, labelData);
            buttonStart.Enabled = model != null && data != null;
        }

        /// <summary>
        /// Asks for a file and reads it with Sample and Multiplier. The label shows the file's
        /// name and its number of points. A cancelled dialog or an unsupported file keeps current.
        /// </summary>
        private double[,] LoadCloud(double[,] current, Label label)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return current;
            }
            // Sample and Multiplier have no decimal places and range from 1 to 1000, so the int
            // casts lose nothing.
            double[,] cloud = Reader.Read(openFileDialog1.FileName, (int)numericSample.Value, (int)numericMultiplier.Value);
            if (cloud == null)
            {
                MessageBox.Show(this, "This file type is not supported.", "icpUI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return current;
            }
            label.Text = Path.GetFileName(openFileDialog1.FileName) + ": " + cloud.GetLength(0) + " points";
            return cloud;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Loading another cloud after this leaves icp as it is; Run and Save keep using the
            // old clouds until Start is pressed again.
            icp = new Icp2();
            icp.InitPar(model, data, (double)numericShiftX.Value, (double)numericShiftY.Value, (double)numericAngle.Value);
            icp.MakeTree();
            buttonRun.Enabled = true;
            buttonSave.Enabled = true;
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < numericIterations.Value; i++)
            {
                icp.Run();
            }
            labelResult.Text = string.Format("iter {0}   E {1:F6}\nt {2:F4} {3:F4} {4:F4}\nr {5:F4} {6:F4} {7:F4} degrees",
                icp.iter, icp.E, icp.t[0], icp.t[1], icp.t[2], icp.r[0], icp.r[1], icp.r[2]);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                Reader.Write(saveFileDialog1.FileName, icp.m_cloud, icp.d_cloud);
            }
        }
    }
}
