/*
 * Describes a directory node with a name, full path, ready flag and a get-only list of untyped
 * children that observers can watch.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    public interface IDirectoryCH17 
    {
        ObservableCollection<Object> Children { get;  }
        string FullPath { get; set; }
        bool IsReady { get; set; }
        string Name { get; set; }

        bool Equals(object obj);
        int GetHashCode();
    }
}
