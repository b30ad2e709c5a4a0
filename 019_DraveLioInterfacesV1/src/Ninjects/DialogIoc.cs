/*
 * Keeps one application-wide Ninject kernel, built in the static constructor and reached through
 * Instance, since the private constructor blocks other instances. Modules are added with
 * LoadModule before their bindings can be resolved. Resolve picks a named binding when given a
 * non-empty name, and ResolveByWorkSpaceId takes that name from the DeviceType of the resolved
 * IUsbState.
 */
using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using Ninject;
using Ninject.Parameters;

namespace DraveLio.Interfaces.V1.Ninjects
{
	public sealed class DialogIoc : StandardKernel
	{
		/// <summary>
		/// Maps each listed workspace to one of two binding names, "FtdiSerialDeice" or
		/// "MicrochipSerialDevice".
		/// </summary>
		private Dictionary<EDialogWorkspace, string> keyService = new Dictionary<EDialogWorkspace, string>()
		{
			{EDialogWorkspace.NO_WORKSPACE , "FtdiSerialDeice"},
			{EDialogWorkspace.CH17 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_H_42 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_HT_70 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_Compact_B3 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_A_PLUS , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_Compact_B_2 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_Compact_TF_3 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_Compact_RHT , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_Compact_TF_IR_2 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_H_40 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_E , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_UNI_11 , "FtdiSerialDeice"},
			{EDialogWorkspace.BL_LG_17 , "FtdiSerialDeice"},
			{EDialogWorkspace.B_LE_V2 , "MicrochipSerialDevice"},
			{EDialogWorkspace.BL_Compact_H42_V2 , "MicrochipSerialDevice"},
			{EDialogWorkspace.BL_A_PLUS_V2 , "MicrochipSerialDevice"},
		};

		static DialogIoc()
		{
			Instance = new DialogIoc();
		}

		private DialogIoc()
		{
		}

		public static DialogIoc Instance { get; }

		public void LoadModule<TModule>() where TModule : Ninject.Modules.INinjectModule, new()
		{
			this.Load<TModule>();
		}

		public T Resolve<T>(string parameter = null)
		{
			// A null or empty name resolves the unnamed binding of T; any other value is looked up
			// as a binding name.
			if (String.IsNullOrEmpty(parameter))
			{
				return this.Get<T>();
			}
			else
			{
				return this.Get<T>(parameter);
			}
		}

		public T ResolveByWorkSpaceId<T>(EDialogWorkspace? workspace = null)
		{
			// IUsbState must itself be bound; an empty DeviceType falls back to the unnamed
			// binding of T.
			IUsbState usbState = Resolve<IUsbState>();

			return Resolve<T>(usbState.DeviceType);
		}
		public T Resolve<T>(params IParameter[] parameters)
		{
			return this.Get<T>(parameters);
		}
	}
}
