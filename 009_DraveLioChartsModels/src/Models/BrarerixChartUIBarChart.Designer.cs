using System.Windows.Forms.DataVisualization.Charting;

namespace DraveLio.Charts.Models.Models
{
    partial class BrarerixChartUIBarChart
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.ChartBarPlot = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.ChartBarPlot)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartBarPlot
            // 
            this.ChartBarPlot.BorderlineColor = System.Drawing.Color.Black;
            this.ChartBarPlot.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "ChartAreaPrimary";
            this.ChartBarPlot.ChartAreas.Add(chartArea1);
            this.ChartBarPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.ChartBarPlot.Legends.Add(legend1);
            this.ChartBarPlot.Location = new System.Drawing.Point(0, 0);
            this.ChartBarPlot.Name = "ChartBarPlot";
            series1.ChartArea = "ChartAreaPrimary";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.ChartBarPlot.Series.Add(series1);
            this.ChartBarPlot.Size = new System.Drawing.Size(457, 268);
            this.ChartBarPlot.TabIndex = 0;
            this.ChartBarPlot.Text = "chart1";
            // 
            // BrarerixChartUIBarChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ChartBarPlot);
            this.Name = "BrarerixChartUIBarChart";
            this.Size = new System.Drawing.Size(457, 268);
            ((System.ComponentModel.ISupportInitialize)(this.ChartBarPlot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart ChartBarPlot;
    }
}
