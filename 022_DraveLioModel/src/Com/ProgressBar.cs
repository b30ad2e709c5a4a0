/*
 * Turns raw transfer counts into bindable progress state: a percent clamped to 0–100, a 0–1
 * fraction, a "N %" text, and visibility and busy flags. Callers set Maximum through SetMaximum,
 * then feed counts through SetProgressValue or SetProgressBarCurrentValue, both of which run
 * OnSetProgressValue.
 */
using System;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Model.Com
{
	public class ProgressBar : BindableBase, IProgressBar
	{
		/// <summary>
		/// Starts at 100, so a count reads directly as a percent until SetMaximum changes it.
		/// </summary>
		private int m_MaximumValue = 100;
		private bool m_IsProgressBarVisible;
		private float m_CounterProgress;
		private int m_ProgressValue;
		private string m_ProgressValueDisplay;
		private bool m_IsRadBusyIndeterminate;
		private double m_time;
		private string m_updateLabel;

		public ProgressBar()
		{
			this.Maximum = 100;
		}

		public float CounterProgress
		{
			get { return this.m_CounterProgress; }
			private set { SetProperty(ref this.m_CounterProgress, value); }
		}

		public bool IsProgressBarVisible
		{
			get { return this.m_IsProgressBarVisible; }
			private set { SetProperty(ref this.m_IsProgressBarVisible, value); }
		}

		public bool IsRadBusyIndeterminate
		{
			get { return m_IsRadBusyIndeterminate; }
			set { this.SetProperty(ref m_IsRadBusyIndeterminate, value); }
		}

		public int Maximum
		{
			get { return this.m_MaximumValue; }
			set { this.SetProperty(ref this.m_MaximumValue, value); }
		}

		public int ProgressValue
		{
			get { return this.m_ProgressValue; }
			private set
			{
				// SetProperty reports a change only when the value differs, and the computed
				// display text is then announced too.
				if (this.SetProperty(ref this.m_ProgressValue, value))
				{
					this.OnNotifyPropertyChanged("ProgressValueDisplay");
				}
			}
		}

		public string ProgressValueDisplay
		{
			// Built from m_ProgressValue on each read, so a value passed to the setter is stored
			// but never returned.
			get
			{ return m_ProgressValue + " %"; }
			set { this.SetProperty(ref this.m_ProgressValueDisplay, value); }
		}

		public double TimeSecond
		{
			get { return m_time; }
			set
			{
				m_time = value;
				this.OnNotifyPropertyChanged("TimeSecond");
			}
		}

		public string UpdatingLabel
		{
			get { return m_updateLabel; }
			set
			{
				m_updateLabel = value;
				this.OnNotifyPropertyChanged("UpdatingLabel");
			}
		}

		public void SetMaximum(int maximum)
		{
			this.Maximum = maximum;
		}

		public void SetProgressValue(int currentValue)
		{
			try
			{
				OnSetProgressValue(currentValue);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The name the transfer code uses for SetProgressValue.
		/// </summary>
		public void SetProgressBarCurrentValue(int currentValue)
		{
			SetProgressValue(currentValue);
		}

		public void SetVisible(bool visible)
		{
			this.IsProgressBarVisible = visible;
		}

		private void OnSetProgressValue(int currentValue)
		{
			var value = currentValue;
			// Example: Maximum 250 and count 75 give 30, while count 300 gives 120, which is
			// clamped to 100 below. Any count at or below zero gives 0.
			value = (int)((currentValue * 100.0) / (Maximum));
			if (currentValue <= 0)
			{
				value = 0;
			}
			if (value >= 100)
			{
				value = 100;
			}
			this.ProgressValue = value;
			this.CounterProgress = ProgressValue / 100f;

			// Runs after the percent is stored, so a finished count still publishes 100 before the
			// bar hides and the busy indicator turns indeterminate.
			if ((currentValue == 0) || (currentValue >= Maximum))
			{
				this.IsProgressBarVisible = false;
				this.IsRadBusyIndeterminate = true;
				return;
			}
			if (ProgressValue > 0 && ProgressValue < 100)
			{
				this.IsProgressBarVisible = true;
				this.IsRadBusyIndeterminate = false;
				return;
			}
			// Reached for negative counts, or for counts too small to reach 1 %, such as 1 of 250.
			// The bar then shows only while an import or export task has started; otherwise the
			// flags keep their values.
			if ((Interfaces.V1.AppDataContext.MainViewModel.IsImportOrExportTaskStarted) == true)
			{
				this.IsProgressBarVisible = true;
			}
		}
	}
}
