using System;
using TAPI3Lib;

namespace BrileTor.PhotoTAPI
{
	public partial class TAPIWrapper
	{
		//Start TAPI, listen to the events of our calls and pick a line
		public void Init()
		{
			m_tapi.Initialize();
			m_tapi.EventFilter=(int)(TAPI_EVENT.TE_CALLNOTIFICATION|TAPI_EVENT.TE_CALLSTATE|TAPI_EVENT.TE_DIGITEVENT|
				TAPI_EVENT.TE_GATHERDIGITS|TAPI_EVENT.TE_MEDIAEVENT|TAPI_EVENT.TE_INFOCHANGE|TAPI_EVENT.TE_TONEEVENT);
			m_tapi.Event+=new ITTAPIEvents_EventEventHandler(MyHandler);
			if(m_PreferredDevice==null)
				m_PreferredDevice="";
			SelectAddr();
		}

		//Drop the last call and select the line again for a new one
		public void Reinit()
		{
			m_call=null;
			m_control=null;
			m_bConnected=false;
			SelectAddr();
		}
	}
}
