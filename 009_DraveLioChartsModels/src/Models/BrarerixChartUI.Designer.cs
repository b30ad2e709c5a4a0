namespace DraveLio.Charts.Models.Models
{
    partial class BrarerixChartUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.DataVisualization.Charting.Chart BrarerixLineChartUI;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.BrarerixLineChartUI = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.BrarerixLineChartUI)).BeginInit();
            this.SuspendLayout();
            // 
            // BrarerixLineChartUI
            // 
            this.BrarerixLineChartUI.AllowDrop = true;
            this.BrarerixLineChartUI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BrarerixLineChartUI.BorderlineColor = System.Drawing.Color.Black;
            this.BrarerixLineChartUI.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.BorderWidth = 2;
            chartArea1.Name = "ChartAreaPrimary";
            this.BrarerixLineChartUI.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.BrarerixLineChartUI.Legends.Add(legend1);
            this.BrarerixLineChartUI.Location = new System.Drawing.Point(-3, -3);
            this.BrarerixLineChartUI.Name = "BrarerixLineChartUI";
            series1.ChartArea = "ChartAreaPrimary";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.BrarerixLineChartUI.Series.Add(series1);
            this.BrarerixLineChartUI.Size = new System.Drawing.Size(490, 383);
            this.BrarerixLineChartUI.TabIndex = 0;
            this.BrarerixLineChartUI.Text = "chart1";
            this.BrarerixLineChartUI.Click += new System.EventHandler(this.BrarerixLineChartUI_Click);
            this.BrarerixLineChartUI.DragDrop += new System.Windows.Forms.DragEventHandler(this.BrarerixLineChartUI_DragDrop);
            this.BrarerixLineChartUI.DragEnter += new System.Windows.Forms.DragEventHandler(this.BrarerixLineChartUI_DragEnter);
            this.BrarerixLineChartUI.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BrarerixLineChartUI_MouseDown);
            // 
            // BrarerixChartUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BrarerixLineChartUI);
            this.Name = "BrarerixChartUI";
            this.Size = new System.Drawing.Size(490, 383);
            ((System.ComponentModel.ISupportInitialize)(this.BrarerixLineChartUI)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
