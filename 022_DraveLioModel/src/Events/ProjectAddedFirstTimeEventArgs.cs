/*
 * Event data carrying the project that was added for the first time.
 */
using System;
using DraveLio.Interfaces.V1;

namespace DraveLio.Model.Events
{
	public class ProjectAddedFirstTimeEventArgs : EventArgs
	{
		public readonly ABrarerixProject Project;

		public ProjectAddedFirstTimeEventArgs(ABrarerixProject project)
		{
			this.Project = project;
		}
	}

}
