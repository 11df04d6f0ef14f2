namespace icpUI
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonModel = new System.Windows.Forms.Button();
            this.labelModel = new System.Windows.Forms.Label();
            this.buttonData = new System.Windows.Forms.Button();
            this.labelData = new System.Windows.Forms.Label();
            this.labelSample = new System.Windows.Forms.Label();
            this.numericSample = new System.Windows.Forms.NumericUpDown();
            this.labelMultiplier = new System.Windows.Forms.Label();
            this.numericMultiplier = new System.Windows.Forms.NumericUpDown();
            this.labelShiftX = new System.Windows.Forms.Label();
            this.numericShiftX = new System.Windows.Forms.NumericUpDown();
            this.labelShiftY = new System.Windows.Forms.Label();
            this.numericShiftY = new System.Windows.Forms.NumericUpDown();
            this.labelAngle = new System.Windows.Forms.Label();
            this.numericAngle = new System.Windows.Forms.NumericUpDown();
            this.labelIterations = new System.Windows.Forms.Label();
            this.numericIterations = new System.Windows.Forms.NumericUpDown();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonRun = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelResult = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericShiftX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericShiftY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIterations)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonModel
            // 
            this.buttonModel.Location = new System.Drawing.Point(12, 12);
            this.buttonModel.Name = "buttonModel";
            this.buttonModel.Size = new System.Drawing.Size(90, 25);
            this.buttonModel.TabIndex = 0;
            this.buttonModel.Text = "Model...";
            this.buttonModel.UseVisualStyleBackColor = true;
            this.buttonModel.Click += new System.EventHandler(this.buttonModel_Click);
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new System.Drawing.Point(110, 17);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(95, 13);
            this.labelModel.TabIndex = 1;
            this.labelModel.Text = "no model loaded";
            // 
            // buttonData
            // 
            this.buttonData.Location = new System.Drawing.Point(12, 43);
            this.buttonData.Name = "buttonData";
            this.buttonData.Size = new System.Drawing.Size(90, 25);
            this.buttonData.TabIndex = 2;
            this.buttonData.Text = "Data...";
            this.buttonData.UseVisualStyleBackColor = true;
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // labelData
            // 
            this.labelData.AutoSize = true;
            this.labelData.Location = new System.Drawing.Point(110, 48);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(85, 13);
            this.labelData.TabIndex = 3;
            this.labelData.Text = "no data loaded";
            // 
            // labelSample
            // 
            this.labelSample.AutoSize = true;
            this.labelSample.Location = new System.Drawing.Point(12, 82);
            this.labelSample.Name = "labelSample";
            this.labelSample.Size = new System.Drawing.Size(42, 13);
            this.labelSample.TabIndex = 4;
            this.labelSample.Text = "Sample";
            // 
            // numericSample
            // 
            this.numericSample.Location = new System.Drawing.Point(90, 80);
            this.numericSample.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericSample.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSample.Name = "numericSample";
            this.numericSample.Size = new System.Drawing.Size(80, 20);
            this.numericSample.TabIndex = 5;
            this.numericSample.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelMultiplier
            // 
            this.labelMultiplier.AutoSize = true;
            this.labelMultiplier.Location = new System.Drawing.Point(190, 82);
            this.labelMultiplier.Name = "labelMultiplier";
            this.labelMultiplier.Size = new System.Drawing.Size(48, 13);
            this.labelMultiplier.TabIndex = 6;
            this.labelMultiplier.Text = "Multiplier";
            // 
            // numericMultiplier
            // 
            this.numericMultiplier.Location = new System.Drawing.Point(268, 80);
            this.numericMultiplier.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMultiplier.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericMultiplier.Name = "numericMultiplier";
            this.numericMultiplier.Size = new System.Drawing.Size(80, 20);
            this.numericMultiplier.TabIndex = 7;
            this.numericMultiplier.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelShiftX
            // 
            this.labelShiftX.AutoSize = true;
            this.labelShiftX.Location = new System.Drawing.Point(12, 110);
            this.labelShiftX.Name = "labelShiftX";
            this.labelShiftX.Size = new System.Drawing.Size(38, 13);
            this.labelShiftX.TabIndex = 8;
            this.labelShiftX.Text = "Shift X";
            // 
            // numericShiftX
            // 
            this.numericShiftX.DecimalPlaces = 3;
            this.numericShiftX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericShiftX.Location = new System.Drawing.Point(90, 108);
            this.numericShiftX.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericShiftX.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericShiftX.Name = "numericShiftX";
            this.numericShiftX.Size = new System.Drawing.Size(80, 20);
            this.numericShiftX.TabIndex = 9;
            // 
            // labelShiftY
            // 
            this.labelShiftY.AutoSize = true;
            this.labelShiftY.Location = new System.Drawing.Point(190, 110);
            this.labelShiftY.Name = "labelShiftY";
            this.labelShiftY.Size = new System.Drawing.Size(38, 13);
            this.labelShiftY.TabIndex = 10;
            this.labelShiftY.Text = "Shift Y";
            // 
            // numericShiftY
            // 
            this.numericShiftY.DecimalPlaces = 3;
            this.numericShiftY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericShiftY.Location = new System.Drawing.Point(268, 108);
            this.numericShiftY.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericShiftY.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericShiftY.Name = "numericShiftY";
            this.numericShiftY.Size = new System.Drawing.Size(80, 20);
            this.numericShiftY.TabIndex = 11;
            // 
            // labelAngle
            // 
            this.labelAngle.AutoSize = true;
            this.labelAngle.Location = new System.Drawing.Point(12, 138);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(72, 13);
            this.labelAngle.TabIndex = 12;
            this.labelAngle.Text = "Angle (rad)";
            // 
            // numericAngle
            // 
            this.numericAngle.DecimalPlaces = 4;
            this.numericAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericAngle.Location = new System.Drawing.Point(90, 136);
            this.numericAngle.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numericAngle.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            -2147483648});
            this.numericAngle.Name = "numericAngle";
            this.numericAngle.Size = new System.Drawing.Size(80, 20);
            this.numericAngle.TabIndex = 13;
            // 
            // labelIterations
            // 
            this.labelIterations.AutoSize = true;
            this.labelIterations.Location = new System.Drawing.Point(190, 138);
            this.labelIterations.Name = "labelIterations";
            this.labelIterations.Size = new System.Drawing.Size(50, 13);
            this.labelIterations.TabIndex = 14;
            this.labelIterations.Text = "Iterations";
            // 
            // numericIterations
            // 
            this.numericIterations.Location = new System.Drawing.Point(268, 136);
            this.numericIterations.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericIterations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericIterations.Name = "numericIterations";
            this.numericIterations.Size = new System.Drawing.Size(80, 20);
            this.numericIterations.TabIndex = 15;
            this.numericIterations.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // buttonStart
            // 
            this.buttonStart.Enabled = false;
            this.buttonStart.Location = new System.Drawing.Point(12, 170);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(90, 25);
            this.buttonStart.TabIndex = 16;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonRun
            // 
            this.buttonRun.Enabled = false;
            this.buttonRun.Location = new System.Drawing.Point(110, 170);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(90, 25);
            this.buttonRun.TabIndex = 17;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Enabled = false;
            this.buttonSave.Location = new System.Drawing.Point(208, 170);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(90, 25);
            this.buttonSave.TabIndex = 18;
            this.buttonSave.Text = "Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(12, 208);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(0, 13);
            this.labelResult.TabIndex = 19;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Point clouds (*.pcd;*.csv;*.ply)|*.pcd;*.csv;*.ply";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "pcd";
            this.saveFileDialog1.Filter = "PCD files (*.pcd)|*.pcd";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 281);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.numericIterations);
            this.Controls.Add(this.labelIterations);
            this.Controls.Add(this.numericAngle);
            this.Controls.Add(this.labelAngle);
            this.Controls.Add(this.numericShiftY);
            this.Controls.Add(this.labelShiftY);
            this.Controls.Add(this.numericShiftX);
            this.Controls.Add(this.labelShiftX);
            this.Controls.Add(this.numericMultiplier);
            this.Controls.Add(this.labelMultiplier);
            this.Controls.Add(this.numericSample);
            this.Controls.Add(this.labelSample);
            this.Controls.Add(this.labelData);
            this.Controls.Add(this.buttonData);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.buttonModel);
            this.Name = "Form1";
            this.Text = "icpUI";
            ((System.ComponentModel.ISupportInitialize)(this.numericSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericShiftX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericShiftY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIterations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonModel;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Button buttonData;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.Label labelSample;
        private System.Windows.Forms.NumericUpDown numericSample;
        private System.Windows.Forms.Label labelMultiplier;
        private System.Windows.Forms.NumericUpDown numericMultiplier;
        private System.Windows.Forms.Label labelShiftX;
        private System.Windows.Forms.NumericUpDown numericShiftX;
        private System.Windows.Forms.Label labelShiftY;
        private System.Windows.Forms.NumericUpDown numericShiftY;
        private System.Windows.Forms.Label labelAngle;
        private System.Windows.Forms.NumericUpDown numericAngle;
        private System.Windows.Forms.Label labelIterations;
        private System.Windows.Forms.NumericUpDown numericIterations;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
