using System;
using System.Collections;
using System.Windows.Forms;
using TAPI3Lib;


namespace BrileTor.PhotoTAPI
{
	public enum TONE
	{
		BUSY=4,
		BEEP=8,
		RINGBACK=2,
		BILLING=16
	};

	//public delegates
	//for all events
	public delegate void Connect();
	public delegate void Disconnect();
	public delegate void Hold();
	public delegate void Idle();
	public delegate void Inprogress();
	public delegate void Offering();
	public delegate void Queued();
	public delegate void UnknownCallStatus();
	public delegate void Digit(byte digit, int digitMode);
	public delegate void GatherDigits(string digits);
	public delegate void MediaChanged(string mediaevent, string cause);
	public delegate void CallInfoChanged(string desc);
	public delegate void ToneEvent();
	
	public partial class TAPIWrapper:IDisposable
	{
		//Declare events.
		public event Connect OnConnect;
		public event Disconnect OnDisconnect;
		public event Hold OnHold;
		public event Idle OnIdle;
		public event Inprogress OnProgress;
		public event Offering OnOffering;
		public event Queued OnQueued;
		public event UnknownCallStatus OnUnknownCallStatus;
		public event Digit OnDigit;
		public event GatherDigits OnGatherDigits;
		public event MediaChanged OnMediaChanged;
		public event CallInfoChanged OnCallInfoChanged;
		public event ToneEvent OnToneEvent;

		TAPIClass m_tapi;//Our TAPI object
		ITAddress m_address;//Current selected address object
		ITBasicCallControl m_call;//Out call
		private bool m_bVoiceMode=true;//Are we in voice or data mode
		public bool m_bConnected=false;//Are we currently connected
		public ListView m_logList;//A reference to UI list
		public string m_PreferredDevice;// friendly name of the device to be used

		ITMediaControl m_control;//media control interface

		//the following object describes the file to be streamed
		protected string m_strFileName;

		//Construcor : Initialize the object
		public TAPIWrapper()
		{
			m_tapi=new TAPIClass();
		}

		//IDisposable interface implementation
		public void Dispose()
		{
			//shutdown the provider/TAPIServer
			m_tapi.Shutdown();
		}

		//Read-only property, name of the device
		public string DeviceName
		{
			get
			{
				// Throws if no address has been selected yet.
				return m_address.AddressName;
			}
		}

		public string FileName
		{
			get
			{ 
				return m_strFileName;
			}
			set
			{
				m_strFileName=value;
			}
		}

		//Generic private method to report all kinds of TAPI events
		private void MyHandler(TAPI_EVENT tapi_event,object target)
		{
			switch(tapi_event)
			{
				case TAPI_EVENT.TE_CALLNOTIFICATION : 
					break;
				case TAPI_EVENT.TE_CALLSTATE : 
					ITCallStateEvent itevent=((ITCallStateEvent) target);
					CALL_STATE cs=itevent.State;
					CallEvent(cs);
					break;
				case TAPI_EVENT.TE_DIGITEVENT : 
					ITDigitDetectionEvent idevent=(ITDigitDetectionEvent) target;
					if(OnDigit!=null) OnDigit(idevent.Digit,idevent.DigitMode);
					break;
				case TAPI_EVENT.TE_GATHERDIGITS : 
					ITDigitsGatheredEvent igevent=((ITDigitsGatheredEvent)target);
					if(OnGatherDigits!=null) OnGatherDigits(igevent.Digits);
					break;
				case TAPI_EVENT.TE_MEDIAEVENT : 
					ITCallMediaEvent imevent=(ITCallMediaEvent) target;
					CallMediaChanged(imevent);
					break;
				case TAPI_EVENT.TE_INFOCHANGE : 
					ITCallInfoChangeEvent infoevent=(ITCallInfoChangeEvent)target;
					CallInfoChanged(infoevent);
					break;
				case TAPI_EVENT.TE_TONEEVENT : 
					ITToneDetectionEvent tevent=(ITToneDetectionEvent)target;
					CallToneEvent(tevent);
					break;
			}
		}


		//Private method to log tones events
		private void CallToneEvent(ITToneDetectionEvent tev)
		{
			if(OnToneEvent!=null) OnToneEvent();
		}
		//Private method to log call info events
		private void CallInfoChanged(ITCallInfoChangeEvent ev)
		{
			// Any cause not listed below is reported as "Unknown".
			string m_strInfoChange="Unknown";
			switch(ev.Cause)
			{
				case CALLINFOCHANGE_CAUSE.CIC_BEARERMODE:m_strInfoChange="The bearer mode for the call has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_CALLDATA:m_strInfoChange="The call data buffer has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_CALLEDID:m_strInfoChange="The called identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_CALLERID:m_strInfoChange="The caller identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_CALLID:m_strInfoChange="The call identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_CHARGINGINFO:m_strInfoChange="The call's charging information has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_COMPLETIONID:m_strInfoChange="The completion identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_CONNECTEDID:m_strInfoChange="The connected identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_DEVSPECIFIC:m_strInfoChange="Call information specific to a device has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_HIGHLEVELCOMP:m_strInfoChange="The high-level compatibility information has changed (ISDN Q.931)";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_LOWLEVELCOMP:m_strInfoChange="The low-level compatibility information has changed (ISDN Q.931)";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_MEDIATYPE:m_strInfoChange="The call media type has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_NUMMONITORS:m_strInfoChange="The number of call monitors has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_NUMOWNERDECR:m_strInfoChange="The number of owners has decreased";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_NUMOWNERINCR:m_strInfoChange="The number of owners has increased";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_ORIGIN:m_strInfoChange="The call origin has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_OTHER:m_strInfoChange="Unspecified call information has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_PRIVILEGE:m_strInfoChange="Call privilege has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_RATE:m_strInfoChange="The rate has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_REASON:m_strInfoChange="The call reason has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_REDIRECTINGID:m_strInfoChange="The redirecting identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_REDIRECTIONID:m_strInfoChange="The redirection identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_RELATEDCALLID:m_strInfoChange="The related call identifier has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_TREATMENT:m_strInfoChange="Treatment of calls on hold has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_TRUNK:m_strInfoChange="Trunk used on call has changed";
					break;
				case CALLINFOCHANGE_CAUSE.CIC_USERUSERINFO:m_strInfoChange="The user-user information buffer has changed";
					break;
			}
			if(OnCallInfoChanged!=null) OnCallInfoChanged(m_strInfoChange);

		}
		//Private method to log Media step events
		private void CallMediaChanged(ITCallMediaEvent ev)
		{
			string cause;
			switch(ev.Cause)
			{
				//call media is unknown
				case CALL_MEDIA_EVENT_CAUSE.CMC_UNKNOWN:cause="Call media is unknown";break;
				//Device source or renderer is not functioning
				case CALL_MEDIA_EVENT_CAUSE.CMC_BAD_DEVICE:cause="Device source or renderer is not functioning";break;
				//Could not connect to media device
				case CALL_MEDIA_EVENT_CAUSE.CMC_CONNECT_FAIL:cause="Could not connect to media device";break;
				//Local request has been received
				case CALL_MEDIA_EVENT_CAUSE.CMC_LOCAL_REQUEST:cause="A local request has been received";break;
				//Media processing has resumed after an interruption
				case CALL_MEDIA_EVENT_CAUSE.CMC_MEDIA_RECOVERED:cause="Media processing has resumed after an interruption";break;
				//Media device timed out
				case CALL_MEDIA_EVENT_CAUSE.CMC_MEDIA_TIMEOUT:cause="The media device timed out";break;
				//Quality Of Service
				case CALL_MEDIA_EVENT_CAUSE.CMC_QUALITY_OF_SERVICE:cause="CMC_QUALITY_OF_SERVICE";break;
				//Remote request has been received
				case CALL_MEDIA_EVENT_CAUSE.CMC_REMOTE_REQUEST:cause="A remote request has been received";break;
				default :cause="Unknown";break;
			}
			string mediaevent;
			switch(ev.Event)
			{
				//A new media stream has been craeted
				case CALL_MEDIA_EVENT.CME_NEW_STREAM:mediaevent="A new media stream has been created";break;
				//The media stream is active
				case CALL_MEDIA_EVENT.CME_STREAM_ACTIVE:mediaevent="The media stream is active";break;
				//A media stream or stream request has failed
				case CALL_MEDIA_EVENT.CME_STREAM_FAIL:mediaevent="A media stream or stream request has failed";break;
				//The media stream is not active
				case CALL_MEDIA_EVENT.CME_STREAM_INACTIVE:mediaevent="The media stream is not active";break;
				//The media stream has not been used
				case CALL_MEDIA_EVENT.CME_STREAM_NOT_USED:mediaevent="The media stream has not been used";break;
				//A terminals has failed
				case CALL_MEDIA_EVENT.CME_TERMINAL_FAIL:mediaevent="A terminal has failed";break;
				default :mediaevent="Unknown";break;
			}
			if(OnMediaChanged!=null) OnMediaChanged(mediaevent,cause);
		}

		//Private method to report call state changes
		private void CallEvent(CALL_STATE cs)
		{
			switch(cs)
			{
				//call has been connected
				case CALL_STATE.CS_CONNECTED:
					m_bConnected=true;
					if(OnConnect!=null) OnConnect();
					break;
				//The call has been torn down by either this or the remote party (or a third party)
				case CALL_STATE.CS_DISCONNECTED:
					m_bConnected=false;
					if(OnDisconnect!=null) OnDisconnect();
					break;
				//The call has been temporarily placed on hold
				case CALL_STATE.CS_HOLD:
					if(OnHold!=null) OnHold();
					break;
				//The call is idle and does not exist
				case CALL_STATE.CS_IDLE:
					if(OnIdle!=null) OnIdle();
					break;
				//The call is dialing and has not yet been connected
				case CALL_STATE.CS_INPROGRESS:
					m_bConnected=true;
					if(OnProgress!=null) OnProgress();
					break;
				//The call is being presented to the called party for him or her to take some action
				case CALL_STATE.CS_OFFERING:
					if(OnOffering!=null) OnOffering();
					break;
				//The call request has been accepted but cannot be immediately serviced because of some temporary reason such as unavailable equipment
				case CALL_STATE.CS_QUEUED:
					if(OnQueued!=null) OnQueued();
					break;
				//The call is in an unknown state
				default :
					if(OnUnknownCallStatus!=null) OnUnknownCallStatus();
					break;
			}

		}

		//Make the call , initiate it
		public bool MakeCall(string number)
		{
				try
				{
					// Reinit is called before the address is used, so it has to leave m_address
					// set; if no address has been selected, CreateCall below throws a
					// NullReferenceException.
					Reinit();
					//Create call and Call it.
					//Make the call through this Address and make sure the media type is correct
					m_call=m_address.CreateCall(number,1,(m_bVoiceMode==true?8:16));

					//choose terminal
					SelectTerminal();

					if(m_call==null)
					{
						MessageBox.Show("m_call is null");
						//If it is null, dont bother calling .Connect, but do return true since it wasnt an error...
						return true;
					}

					//Enable events
					m_call.Connect(false);
										
					// Digit detection is switched on only after Connect, because it needs the call
					// object that Connect is working on.
					EnableEvents();

				}
				catch (Exception e)
				{
					MessageBox.Show("MakeCall: " + e.Message);
					//Rethrow exception to give inforamtion back to main app
					throw e;
				}
				return true;
		}

		public void DetectTones(uint duration, uint freq1, uint freq2, uint freq3)
		{
			ITLegacyCallMediaControl lcmc=null;
			ITLegacyCallMediaControl2 lcmc2=null;

			try
			{
				// A failed cast throws InvalidCastException, which the general catch shows. The
				// null check only catches the case where m_call itself is null.
				lcmc=(ITLegacyCallMediaControl)m_call;
				if(lcmc==null)
				{
					MessageBox.Show("lcmc is null");
				}

				lcmc2=(ITLegacyCallMediaControl2)lcmc;
				if(lcmc2==null)
				{
					MessageBox.Show("lcmc2 is null");
				}

				TAPI_DETECTTONE detect=new TAPI_DETECTTONE();
				detect.dwAppSpecific=0;
				detect.dwFrequency1=freq1;
				detect.dwFrequency2=freq2;
				detect.dwFrequency3=freq3;
				detect.dwDuration=duration;
				// Asks the call to detect one tone entry described by detect. A frequency of 0 is
				// passed through unchanged. dwAppSpecific is 0 because the tone events are raised
				// without their contents.
				lcmc2.DetectTones(ref detect,1);

			}
			catch(ArgumentException ae1)
			{
				MessageBox.Show("DetectTones: Argument Exception" + ae1.Message);
			}
			catch (Exception e)
			{
				MessageBox.Show("DetectTones: " + e.Message);

			}


		}

		private void EnableEvents()
		{
			try
			{
				ITLegacyCallMediaControl lcmc=null;

				try
				{
					//try to get control for the call/terminal
					lcmc=(ITLegacyCallMediaControl)m_call;
					if(lcmc==null)
					{
						MessageBox.Show("lcmc is null");
					}

				}
				catch (Exception ex)
				{
					MessageBox.Show("EnableEvents;Querying: " + ex.Message);

				}
				//and enable digit detection
				lcmc.DetectDigits(2);

			}
			catch (Exception e)
			{
				MessageBox.Show("EnableEvents: " + e.Message);
			}
		}

		private bool SelectTerminal()
		{
			try
			{
				ITTerminal term=null;
				ITTerminalSupport terminalSupport=null;//Enumerate available terminals
				terminalSupport=(ITTerminalSupport)m_address;

				//audio terminal it is for media voice
				term=terminalSupport.CreateTerminal("{0CB9914C-79CD-47DC-ADB0-327F47CEFB20}",8,TERMINAL_DIRECTION.TD_CAPTURE);

				if(term==null)
				{
					MessageBox.Show("terminal is null");
				}

				ITMediaPlayback play=null;//stream interface that plays a file
				play=(ITMediaPlayback)term;

				string[] files;
				// With no file name set, a fixed default path is used instead, so playback can
				// fail when that file does not exist.
				if(string.IsNullOrEmpty(m_strFileName))
				{				
					files=new string[1];
					files[0]="d:\\backup\\test.wav";
				}
				else
				{
					files=new string[1];
					files[0]=m_strFileName;

				}
				
				// The playlist has exactly one entry. PlayIt starts from this list.
				play.PlayList=files;

				ITCallInfo callInfo=(ITCallInfo)m_call;
				ITBasicCallControl2 bcc2=(ITBasicCallControl2)callInfo;
				bcc2.SelectTerminalOnCall(term);
				// Kept for PlayIt, Pause and Stop. It stays null if any step above throws, and
				// those methods would then fail.
				m_control=(ITMediaControl)term;//save media control for current terminal
			}

			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			return true;
		}

		private string TerminalType(TERMINAL_DIRECTION dir)
		{
			string strTD;
			switch(dir)
			{
				case TERMINAL_DIRECTION.TD_BIDIRECTIONAL : 
					strTD="TD_BIDIRECTIONAL";    //direction is input and output
					break;
				case TERMINAL_DIRECTION.TD_CAPTURE : 
					strTD="TD_CAPTURE";    //direction is input
					break;
				case TERMINAL_DIRECTION.TD_MULTITRACK_MIXED : 
					strTD="TD_MULTITRACK_MIXED";    //direction is multiple tracks merged into 1
					break;
				case TERMINAL_DIRECTION.TD_NONE : 
					strTD="TD_NONE";    //direction is finalized
					break;
				case TERMINAL_DIRECTION.TD_RENDER : 
					strTD="TD_RENDER";    //direction is output
					break;
				default: 
					strTD="UNKNOWN";    
					break;

			}
			return strTD;
		}

		//Method to list the names of the phone number addresses
		public ArrayList EnumAddr()
		{
			ArrayList list= new ArrayList();

			IEnumAddress addrEnumerator = m_tapi.EnumerateAddresses();
			ITAddress lpAddress=null;
			uint fetched=0;
			// Addresses are fetched one at a time. The loop ends when Next leaves lpAddress null.
			addrEnumerator.Next(1,out lpAddress,ref fetched);
			while(lpAddress!=null)
			{
				ITMediaSupport ms=(ITMediaSupport)lpAddress;
				ITAddressCapabilities ac=(ITAddressCapabilities)lpAddress;

				int addrCaps=0;

				addrCaps=ac.get_AddressCapability(ADDRESS_CAPABILITY.AC_ADDRESSTYPES);

				// Bit 1 of AC_ADDRESSTYPES is tested here, the same bit SelectAddr passes.
				// Addresses with an empty name are skipped.
				bool bIsInOut=(Convert.ToBoolean(addrCaps&1));
				if (bIsInOut && (lpAddress.AddressName.Length>0))
				{
					// The result is discarded, so listed devices are not filtered by media
					// support.
					ms.QueryMediaType(8);
					list.Add(lpAddress.AddressName.ToString());
				}

				lpAddress=null;
				addrEnumerator.Next(1,out lpAddress,ref fetched);
			}
			return list;//the device names
		}

		//Select an address that supports phone numbers
		public void SelectAddr() 
		{
			SelectAddress(1);
		}

		//Destroy and recreate(if need be) this TAPI object
		private bool SelectAddress(int AddrTypeSelected) 
		{
			try 
			{					
				if (m_address!=null)
				{
					m_address=null; // destroy if any
				}
				IEnumAddress addrEnumerator=m_tapi.EnumerateAddresses();
				ITAddress lpAddress=null;
				uint fetched=0;
				bool IsSupported=false;
				addrEnumerator.Next(1,out lpAddress,ref fetched);
				while(lpAddress!=null)
				{
					ITMediaSupport ms=(ITMediaSupport)lpAddress;
					ITAddressCapabilities ac= (ITAddressCapabilities)lpAddress;

					int addrCaps=0;

					addrCaps=ac.get_AddressCapability(ADDRESS_CAPABILITY.AC_ADDRESSTYPES);

					bool bIsInOut=(Convert.ToBoolean(addrCaps&AddrTypeSelected));
					if (bIsInOut)
					{
						
						IsSupported=ms.QueryMediaType((m_bVoiceMode==true?8:16));
						// A null or empty m_PreferredDevice selects the first supported address.
						if(IsSupported && !string.IsNullOrEmpty(m_PreferredDevice))
						{
							if(lpAddress.AddressName.ToString() == m_PreferredDevice)
							{								
								m_address=lpAddress;
								break;
							}

						}
						if(IsSupported && string.IsNullOrEmpty(m_PreferredDevice))
						{
							m_address=lpAddress;
							break;
						}

					} 
					lpAddress=null;
					addrEnumerator.Next(1,out lpAddress,ref fetched);
				
				}

			} 
			catch (Exception e) 
			{
				MessageBox.Show("SelectAdress: " + e.Message);
			}
			return true;
		}

		//Disconnect the call and destroy all resources
		public void Disconnect() 
		{
			m_bConnected=false;
			//make sure we are terminating connection
			m_call.Disconnect(DISCONNECT_CODE.DC_NORMAL);
		}

		//Generate a tone
		public void GenerateTone(TONE tone)
		{
			try
			{
				ITLegacyCallMediaControl lcmc=null;
				ITLegacyCallMediaControl2 lcmc2=null;
			
				try
				{
					//try to get control for the call/terminal
					lcmc=(ITLegacyCallMediaControl)m_call;
					if(lcmc==null)
					{
						MessageBox.Show("lcmc is null");
					}

				}
				catch (Exception masteEx)
				{
					MessageBox.Show(masteEx.Message);

				}

				lcmc2=(ITLegacyCallMediaControl2)lcmc;
				// This checks lcmc, not lcmc2. A failed cast to lcmc2 throws before this point
				// anyway.
				if(lcmc==null)
				{
					MessageBox.Show("lcmc2 is null");
				}
				// The TONE values are cast straight to TAPI_TONEMODE, so they must stay equal to
				// that enum's values. 500 is passed as the tone duration in milliseconds.
				lcmc2.GenerateTone((TAPI_TONEMODE)tone,500);

			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}


		public string GetAddressTypes()
		{
			string types="";

			ITMediaSupport ms=(ITMediaSupport)m_address;
			// A bitmask of TAPI media types. For example, 8|16 = 24 gives the text
			// "TAPIMEDIATYPE_AUDIO\nTAPIMEDIATYPE_DATAMODEM".
			int typescode=ms.MediaTypes;
			if(Convert.ToBoolean(typescode & 8))
			{
				  types = types + "TAPIMEDIATYPE_AUDIO";
				//         = Audio format TAPI device
			}
			if(Convert.ToBoolean(typescode & 32768))
			{
				  types = types + "\nTAPIMEDIATYPE_VIDEO";
				  //        = Video format TAPI device

			}
			if(Convert.ToBoolean(typescode & 16))
			{
				  types = types + "\nTAPIMEDIATYPE_DATAMODEM";
				   //       = Modem data format TAPI device

			}
			if(Convert.ToBoolean(typescode & 32))
			{
				  types = types + "\nTAPIMEDIATYPE_G3FAX";
				  //        = Group 3 FAX format TAPI device

			}
			if(Convert.ToBoolean(typescode & 65536))
			{
				  types = types + "\nTAPIMEDIATYPE_MULTITRACK";
				   //       = Multitrack mixed format TAPI device

			}

			return types;
		}


		//set the mode of the content to be either voice or data
		public void SetMode(bool bVoice)
		{
			// Takes effect only at the next address selection and MakeCall, both of which read the
			// flag.
			m_bVoiceMode=bVoice;
		}



		/// <summary>
		/// Plays the playlist set in SelectTerminal. MakeCall must have succeeded first so that
		/// m_control is set.
		/// </summary>
		public void PlayIt()
		{
			m_control.Start();
		}

		//pause the playing of the streaming content
		public void Pause()
		{
			m_control.Pause();
		}
		public void Stop()
		{
			m_control.Stop();
			
		}
	}
}
