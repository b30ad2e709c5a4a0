/*
 * Holds the texts and image path of one report image entry. Equality and hashing depend only on
 * ImagePath.
 */
using System;
using System.Collections.Generic;

namespace DraveLio.Model.Reports
{
	public class RasterImageItem
	{
		public string ChargeName
		{
			get;set;
		}
		public string Footer
		{
			get;set;
		}

		public string Header { get; set; }

		public string ImagePath { get; set; }

		public string  MinimalWertPropertyName { get; set; }
		public string MinimalWertPropertyUnit { get;set; }

		public string MinimalWertPropertyValue { get; set; }
		
		public string PageSummary
		{
			get;set;
		}
		public string StatisticsSummary
		{
			get;set;
		}
		public string SummaryTitle
		{
			get;set;
		}
		public string SummaryTitleToc
		{
			get;set;
		}

		/// <summary>
		/// Two items are equal only when both have a non-empty ImagePath and the paths match
		/// ordinally. An item with a null or empty path equals nothing, not even itself.
		/// </summary>
		public override bool Equals(object secondObject)
		{
			var second = secondObject as RasterImageItem;
			if(second == null)
			{
				return false;
			}
			if(string.IsNullOrEmpty(second.ImagePath) || string.IsNullOrEmpty(this.ImagePath))
			{
				return false;
			}	
			return this.ImagePath.Equals(second.ImagePath);
		}		
		public override int GetHashCode()
		{
			// A null ImagePath hashes to the bare constant, because the default string comparer
			// returns 0 for null.
			return -649747823 + EqualityComparer<string>.Default.GetHashCode(ImagePath);
		}
	}
}
