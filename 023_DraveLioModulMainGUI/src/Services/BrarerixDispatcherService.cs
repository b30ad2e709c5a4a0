/*
 * Routes delegates to the WPF application dispatcher: BeginInvoke queues them without waiting, and
 * Invoke blocks until they run and returns their result. IsNotInMainWindowsThread reports whether
 * the caller is off the UI thread.
 */
using DraveLio.Modul.MainGUI.Extensions;
using System;
using System.Windows;
using System.Threading;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Modul.MainGUI.Services
{
   public class BrarerixDispatcherService : IBrarerixDispatcherService
   {
      public void BeginInvoke(Delegate method, params object[] args)
      {
         Application.Current.Dispatcher.BeginInvoke(method, args);
      }

      public object Invoke(Delegate method, params object[] args)
      {
         return Application.Current.Dispatcher.Invoke(method, args);
      }

      public bool IsNotInMainWindowsThread()
      {
         return Thread.CurrentThread.IsNotInWindowThread();
      }
   }
}
