// Stand-in for TAPI3Lib, the COM interop of tapi3.dll (TAPI 3 telephony), as 018 TAPIWrapper calls it.
// No phone line or modem can be had here, so TAPIClass offers one stand-in line: calls on it go
// through the call states (in progress, connected, disconnected) and report them through the Event
// event, filtered by EventFilter as TAPI does, but reach nobody: no digits or tones ever come back,
// and the played file and generated tones go nowhere.
using System;
using System.Collections;

namespace TAPI3Lib
{
	/// <summary>
	/// Imitates TAPI 3 telephony with one line, handed out once by the address enumerator, and
	/// calls made on it. A call passes from idle through in progress and connected to disconnected,
	/// and each change goes through TAPIClass.Raise, which fires Event only for types set in
	/// EventFilter. Connect works only on an idle call, and Disconnect only on one that has been
	/// connected.
	/// </summary>
	public enum TAPI_EVENT
	{
		TE_CALLNOTIFICATION = 0x4, TE_CALLSTATE = 0x8, TE_MEDIAEVENT = 0x10, TE_INFOCHANGE = 0x40,
		TE_DIGITEVENT = 0x8000, TE_GATHERDIGITS = 0x80000, TE_TONEEVENT = 0x200000
	}

	public enum CALL_STATE { CS_IDLE, CS_INPROGRESS, CS_CONNECTED, CS_DISCONNECTED, CS_OFFERING, CS_HOLD, CS_QUEUED }

	public enum CALLINFOCHANGE_CAUSE
	{
		CIC_OTHER, CIC_DEVSPECIFIC, CIC_BEARERMODE, CIC_RATE, CIC_APPSPECIFIC, CIC_CALLID, CIC_RELATEDCALLID,
		CIC_ORIGIN, CIC_REASON, CIC_COMPLETIONID, CIC_NUMOWNERINCR, CIC_NUMOWNERDECR, CIC_NUMMONITORS,
		CIC_TRUNK, CIC_CALLERID, CIC_CALLEDID, CIC_CONNECTEDID, CIC_REDIRECTIONID, CIC_REDIRECTINGID,
		CIC_USERUSERINFO, CIC_HIGHLEVELCOMP, CIC_LOWLEVELCOMP, CIC_CHARGINGINFO, CIC_TREATMENT,
		CIC_CALLDATA, CIC_PRIVILEGE, CIC_MEDIATYPE
	}

	public enum CALL_MEDIA_EVENT_CAUSE
	{
		CMC_UNKNOWN, CMC_BAD_DEVICE, CMC_CONNECT_FAIL, CMC_LOCAL_REQUEST, CMC_REMOTE_REQUEST,
		CMC_MEDIA_TIMEOUT, CMC_MEDIA_RECOVERED, CMC_QUALITY_OF_SERVICE
	}

	public enum CALL_MEDIA_EVENT
	{
		CME_NEW_STREAM, CME_STREAM_FAIL, CME_TERMINAL_FAIL, CME_STREAM_NOT_USED, CME_STREAM_ACTIVE, CME_STREAM_INACTIVE
	}

	public enum TERMINAL_DIRECTION { TD_CAPTURE, TD_RENDER, TD_BIDIRECTIONAL, TD_MULTITRACK_MIXED, TD_NONE }

	public enum ADDRESS_CAPABILITY { AC_ADDRESSTYPES }

	public enum DISCONNECT_CODE { DC_NORMAL, DC_NOANSWER, DC_REJECTED }

	public enum TAPI_TONEMODE { TTM_RINGBACK = 2, TTM_BUSY = 4, TTM_BEEP = 8, TTM_BILLING = 16 }

	public struct TAPI_DETECTTONE
	{
		public uint dwAppSpecific;
		public uint dwDuration;
		public uint dwFrequency1;
		public uint dwFrequency2;
		public uint dwFrequency3;
	}

	public delegate void ITTAPIEvents_EventEventHandler(TAPI_EVENT TapiEvent, object pEvent);

	public interface IEnumAddress { void Next(uint celt, out ITAddress ppElements, ref uint pceltFetched); }
	public interface ITAddress
	{
		string AddressName { get; }
		ITBasicCallControl CreateCall(string pDestAddress, int lAddressType, int lMediaTypes);
	}
	public interface ITMediaSupport
	{
		int MediaTypes { get; }
		bool QueryMediaType(int lMediaType);
	}
	public interface ITAddressCapabilities { int get_AddressCapability(ADDRESS_CAPABILITY AddressCap); }
	public interface ITTerminalSupport { ITTerminal CreateTerminal(string pTerminalClass, int lMediaType, TERMINAL_DIRECTION Direction); }
	public interface ITTerminal { }
	public interface ITMediaPlayback { object PlayList { get; set; } }
	public interface ITMediaControl { void Start(); void Stop(); void Pause(); }
	public interface ITCallInfo { }
	public interface ITBasicCallControl
	{
		void Connect(bool fSync);
		void Disconnect(DISCONNECT_CODE code);
	}
	public interface ITBasicCallControl2 : ITBasicCallControl { void SelectTerminalOnCall(ITTerminal pTerminal); }
	public interface ITLegacyCallMediaControl { void DetectDigits(int DigitMode); }
	public interface ITLegacyCallMediaControl2 : ITLegacyCallMediaControl
	{
		void DetectTones(ref TAPI_DETECTTONE pToneList, int lNumTones);
		void GenerateTone(TAPI_TONEMODE ToneMode, int lDuration);
	}
	public interface ITCallStateEvent { CALL_STATE State { get; } }
	public interface ITDigitDetectionEvent { byte Digit { get; } int DigitMode { get; } }
	public interface ITDigitsGatheredEvent { string Digits { get; } }
	public interface ITCallMediaEvent { CALL_MEDIA_EVENT_CAUSE Cause { get; } CALL_MEDIA_EVENT Event { get; } }
	public interface ITCallInfoChangeEvent { CALLINFOCHANGE_CAUSE Cause { get; } }
	public interface ITToneDetectionEvent { }

	/// <summary>The TAPI object: one stand-in line, and the events of its calls.</summary>
	public class TAPIClass
	{
		public event ITTAPIEvents_EventEventHandler Event;
		private int eventFilter;
		private StandInAddress line;

		public TAPIClass()
		{
			line = new StandInAddress(this);
		}

		public void Initialize() { }
		public void Shutdown() { }

		/// <summary>The TAPI_EVENT flags of the events to raise; none are raised until it is set.</summary>
		public int EventFilter
		{
			get { return eventFilter; }
			set { eventFilter = value; }
		}

		public IEnumAddress EnumerateAddresses()
		{
			return new AddressEnumerator(new ITAddress[] { line });
		}

		internal void Raise(TAPI_EVENT tapiEvent, object target)
		{
			// TAPI calls its event sink through COM, which turns a handler's exception into a
			// failed HRESULT that TAPI ignores; the call goes on.
			if ((eventFilter & (int)tapiEvent) != 0 && Event != null)
			{
				try { Event(tapiEvent, target); }
				catch (Exception) { }
			}
		}
	}

	internal class AddressEnumerator : IEnumAddress
	{
		private ITAddress[] addresses;
		private int next;

		public AddressEnumerator(ITAddress[] addresses) { this.addresses = addresses; }

		public void Next(uint celt, out ITAddress ppElements, ref uint pceltFetched)
		{
			ppElements = next < addresses.Length ? addresses[next++] : null;
			pceltFetched = ppElements == null ? 0u : 1u;
		}
	}

	/// <summary>The stand-in line: takes phone numbers, carries audio and data-modem calls.</summary>
	internal class StandInAddress : ITAddress, ITMediaSupport, ITAddressCapabilities, ITTerminalSupport
	{
		private TAPIClass tapi;

		public StandInAddress(TAPIClass tapi) { this.tapi = tapi; }

		public string AddressName { get { return "Stand-in phone line"; } }
		public int MediaTypes { get { return 8 | 16; } }
		public bool QueryMediaType(int lMediaType) { return (MediaTypes & lMediaType) == lMediaType; }
		public int get_AddressCapability(ADDRESS_CAPABILITY AddressCap) { return 1; }

		public ITBasicCallControl CreateCall(string pDestAddress, int lAddressType, int lMediaTypes)
		{
			if (!QueryMediaType(lMediaTypes))
				throw new ArgumentException("The line does not carry media type " + lMediaTypes + ".");
			return new StandInCall(tapi);
		}

		public ITTerminal CreateTerminal(string pTerminalClass, int lMediaType, TERMINAL_DIRECTION Direction)
		{
			return new StandInTerminal();
		}
	}

	internal class StandInCall : ITBasicCallControl2, ITCallInfo, ITLegacyCallMediaControl2, ITCallStateEvent
	{
		private TAPIClass tapi;
		private CALL_STATE state = CALL_STATE.CS_IDLE;
		private ArrayList terminals = new ArrayList();

		public StandInCall(TAPIClass tapi) { this.tapi = tapi; }

		public CALL_STATE State { get { return state; } }

		/// <summary>
		/// fSync is ignored here: the call always connects at once, and both state events are
		/// raised on the calling thread before Connect returns, whereas TAPI with fSync false
		/// returns before the call is connected and reports its states later.
		/// </summary>
		public void Connect(bool fSync)
		{
			if (state != CALL_STATE.CS_IDLE)
				throw new InvalidOperationException("The call has already been connected.");
			SetState(CALL_STATE.CS_INPROGRESS);
			SetState(CALL_STATE.CS_CONNECTED);
		}

		public void Disconnect(DISCONNECT_CODE code)
		{
			if (state == CALL_STATE.CS_DISCONNECTED || state == CALL_STATE.CS_IDLE)
				throw new InvalidOperationException("The call is not connected.");
			SetState(CALL_STATE.CS_DISCONNECTED);
		}

		public void SelectTerminalOnCall(ITTerminal pTerminal) { terminals.Add(pTerminal); }
		/// <summary>
		/// These three bodies are empty in this stub, so no digit or tone event is ever raised and
		/// no tone is sent, unlike TAPI, where detection reports digits and tones as events.
		/// </summary>
		public void DetectDigits(int DigitMode) { }
		public void DetectTones(ref TAPI_DETECTTONE pToneList, int lNumTones) { }
		public void GenerateTone(TAPI_TONEMODE ToneMode, int lDuration) { }

		private void SetState(CALL_STATE newState)
		{
			state = newState;
			tapi.Raise(TAPI_EVENT.TE_CALLSTATE, this);
		}
	}

	internal class StandInTerminal : ITTerminal, ITMediaPlayback, ITMediaControl
	{
		private object playList;
		public object PlayList { get { return playList; } set { playList = value; } }
		/// <summary>
		/// Start plays nothing from PlayList and raises no media event, unlike a TAPI playback
		/// terminal.
		/// </summary>
		public void Start() { }
		public void Stop() { }
		public void Pause() { }
	}
}
