/*
 * Event data carrying a project and the template file name passed in with it, both read-only after
 * construction.
 */
using System;
using DraveLio.Interfaces.V1;

namespace DraveLio.Model.Events
{
	public class ProjectTemplateAddedEventArgs : EventArgs
	{
		public readonly ABrarerixProject Project;
		public readonly string TemplateName;

		public ProjectTemplateAddedEventArgs(ABrarerixProject project, string templateFileName)
		{
			this.Project = project;
			this.TemplateName = templateFileName;
		}
	}
}
