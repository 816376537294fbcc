// Stand-in for Microsoft Agent (AgentObjects, the COM interop of agentctl.dll, and AxAgentObjects,
// its aximp ActiveX wrapper) as 009 PhotoAlbumWindow and 010 PhotoAlbumForm call them: load a
// character, show, hide, move it, play animations and speak. The Agent host can't be had here, so
// this is a plain host: characters keep their state (shown, position, queued animations and speech)
// but nothing is drawn or heard; they are never clicked, so ClickEvent is not raised.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace AgentObjects
{
	/// <summary>A loaded character.</summary>
	public class IAgentCtlCharacterEx
	{
		private bool visible;
		private ArrayList queue = new ArrayList();

		public bool AutoPopupMenu;
		public short Left;
		public short Top;

		public bool Visible { get { return visible; } }

		public object Show(object Fast) { visible = true; return Queue("Show"); }
		public object Hide(object Fast) { visible = false; return Queue("Hide"); }
		public object Play(string Animation) { return Queue("Play " + Animation); }
		public object Speak(object Text, object Url) { return Queue("Speak " + Text); }

		/// <summary>Drops the queued requests.</summary>
		public void StopAll(object Types) { queue.Clear(); }

		private object Queue(string request)
		{
			queue.Add(request);
			return request;
		}
	}

	/// <summary>The characters of the control, by the name they were loaded under.</summary>
	public class IAgentCtlCharacters
	{
		private Hashtable characters = new Hashtable();

		public object Load(object CharacterID, object LoadKey)
		{
			if (characters.ContainsKey(CharacterID))
				throw new InvalidOperationException("A character is already loaded as " + CharacterID + ".");
			characters[CharacterID] = new IAgentCtlCharacterEx();
			return null;
		}

		public void Unload(string CharacterID)
		{
			characters.Remove(CharacterID);
		}

		public IAgentCtlCharacterEx Character(string CharacterID)
		{
			IAgentCtlCharacterEx character = (IAgentCtlCharacterEx)characters[CharacterID];
			if (character == null)
				throw new ArgumentException("No character is loaded as " + CharacterID + ".");
			return character;
		}
	}
}

namespace AxAgentObjects
{
	public class _AgentEvents_ClickEvent
	{
		public string characterID;
		public short button;
		public short shift;
		public short x;
		public short y;
	}

	public delegate void _AgentEvents_ClickEventHandler(object sender, _AgentEvents_ClickEvent e);

	/// <summary>The Agent control placed on a form.</summary>
	public class AxAgent : Control, ISupportInitialize
	{
		public event _AgentEvents_ClickEventHandler ClickEvent;

		private AgentObjects.IAgentCtlCharacters characters = new AgentObjects.IAgentCtlCharacters();
		private ContainerControl containingControl;
		private AxHost.State ocxState;

		public AgentObjects.IAgentCtlCharacters Characters { get { return characters; } }
		public ContainerControl ContainingControl { get { return containingControl; } set { containingControl = value; } }
		public AxHost.State OcxState { get { return ocxState; } set { ocxState = value; } }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
