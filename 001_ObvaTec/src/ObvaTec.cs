/*
 * Exposes a proxy's transaction call and connection settings to COM clients under fixed interface
 * and class identities. Every member forwards to one ACABLUE10Proxy created in the constructor, so
 * values a client sets are held by that proxy and read back from it.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CynoRio;

namespace ObvaTec
{
	/*Unique ID for interface*/
	[GuidAttribute("BCFEFB5C-EFE7-411F-BEB2-148AAE1CBF38")]
	[ComVisible(true)]
	public interface IObvaTec
	{
		/// <summary>
		/// The DispIds are the numbers late-bound COM clients call members by, so renumbering them
		/// changes what existing callers reach.
		/// </summary>
		[DispId(1)]
		bool LoadTransactionEx( string subsidiary, string efunction,  string b10functionxml, ref string responsemessage);
		[DispId(2)]
		String setURL{get;set;}
		[DispId(3)]
		String setUser{get;set;}
		[DispId(4)]
		String setPW{get;set;}
		[DispId(5)]
		String LastErrorMessage{get;set;}
		[DispId(6)]
		String setDomain{get;set;}
	}

	/// <summary>
	/// ClassInterfaceType.None means COM clients see only the IObvaTec members.
	/// </summary>
	[GuidAttribute("7B9F95DC-1C7C-4165-99DA-C5C3B83607F3")]
	[ComVisible(true)]
	[ProgId("ObvaTec")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ObvaTec : IObvaTec
	{
		/// <summary>
		/// Each ObvaTec instance owns its own proxy, so settings are not shared between instances.
		/// </summary>
		private ACABLUE10Proxy internalProxy;

		public ObvaTec()
		{
			internalProxy = new ACABLUE10Proxy();
		}

		// Implement the method from the interface
		public bool LoadTransactionEx(string subsidiary, string efunction, string b10functionxml, ref string responsemessage)
		{
			// The proxy can overwrite the caller's responsemessage through the ref argument, and
			// its boolean result is returned unchanged.
			return internalProxy.LoadTransactionEx(subsidiary, efunction, b10functionxml, ref responsemessage);
		}

		// Implement the properties from the interface
		public string setURL
		{
			// There is no local field: the getter returns whatever the proxy currently holds.
			get { return internalProxy.setURL; }
			set { internalProxy.setURL = value; }
		}

		public string setUser
		{
			get { return internalProxy.setUser; }
			set { internalProxy.setUser = value; }
		}

		public string setPW
		{
			get { return internalProxy.setPW; }
			set { internalProxy.setPW = value; }
		}

		public string setDomain
		{
			get { return internalProxy.setDomain; }
			set { internalProxy.setDomain = value; }
		}

		public string LastErrorMessage
		{
			get { return internalProxy.LastErrorMessage; }
			set { internalProxy.LastErrorMessage = value; }
		}

	}

}
