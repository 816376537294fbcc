using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using System.ComponentModel;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;

namespace BrileTor.ApplicationFramework
{
	public class UserApplicationContext : ApplicationContext 
	{
		#region Data Field

		private static readonly object StartupArgumentsEvent = new object();
		private static readonly object StartupEvent = new object();
		private static readonly object ShutdownEvent = new object();

		private EventHandlerList m_events = new EventHandlerList();
		private FormCollection m_forms = new FormCollection();
		private static UserApplicationContext m_current;

		#endregion
		#region Property

		static public FormCollection Forms{ get { return Current.RunningForms; } }

		public static UserApplicationContext Current{ get{ return m_current; } }

		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public FormCollection RunningForms { get{ return m_forms; } }

		#endregion
		#region Event

		[
			Category("Application"), 
			Description("Occurs when command arguments are passed to the application. This may occur more than once for single instance applications")
		]
		public event StartupArgumentsEventHandler StartupArguments
		{
			add    { m_events.AddHandler(StartupArgumentsEvent, value); }
			remove { m_events.RemoveHandler(StartupArgumentsEvent, value); }
		}

		[
			Category("Application"), 
			Description("Occurs after command arguments are parsed, and before the first form is displayed. This may occur more than once for single instance applications")
		]
		public event StartupEventHandler Startup
		{
			add    { m_events.AddHandler(StartupEvent, value); }
			remove { m_events.RemoveHandler(StartupEvent, value); }
		}

		[
			Category("Application"), 
			Description("Occurs immediately before the application is terminated")
		]
		public event EventHandler Shutdown
		{
			add    { m_events.AddHandler(ShutdownEvent, value); }
			remove { m_events.RemoveHandler(ShutdownEvent, value); }
		}

		#endregion
		#region Constructor

		public UserApplicationContext()
		{
			m_current = this;
		}

		#endregion
		#region Event Method

		private int FirstInstanceRun(string[] args)
		{	
			OnStartup(new StartupEventArgs(true));
			OnStartupArguments(new StartupArgumentsEventArgs(args, true));
			Application.Run(this);
			OnShutdown(EventArgs.Empty);
			return 0; 
		}

		private int SecondInstanceRun(string[] args)
		{
			OnStartupArguments(new StartupArgumentsEventArgs(args, false));
			return 0;
		}

		protected virtual void OnStartupArguments(StartupArgumentsEventArgs e)
		{
			if (m_events[StartupArgumentsEvent] != null)
				((StartupArgumentsEventHandler) m_events[StartupArgumentsEvent])(this, e);
		}

		protected virtual void OnStartup(StartupEventArgs e)
		{
			if (m_events[StartupEvent] != null)
				((StartupEventHandler) m_events[StartupEvent])(this, e);
		}

		protected virtual void OnShutdown(EventArgs e)
		{
			if (m_events[ShutdownEvent] != null)
				((EventHandler) m_events[ShutdownEvent])(this, e);
		}

		#endregion

		#region STATIC Stuff

		private class SingletonCommunicator : MarshalByRefObject 
		{
			private SingletonCommunicatorControl control;

			public SingletonCommunicatorControl Control 
			{
				get { return control; }
				set { control = value; }
			}

			public int ProcessRun(string[] args, Type userApplicationType)
			{
				if (control.InvokeRequired)
					control.BeginInvoke(new ProcessMainCallback(UserApplicationContext.ProcessRun), new object [] {args, userApplicationType});
				else
					return UserApplicationContext.ProcessRun(args, userApplicationType);
				return 0;
			}
		}

		private class SingletonCommunicatorControl : Control 
		{
			private UserApplicationContext app;

			public SingletonCommunicatorControl()
			{
				Visible = false;
			}

			internal UserApplicationContext App 
			{
				get { return app; }
				set { app = value; }
			}
		}

		static UserApplicationContext()
		{
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetEntryAssembly();
			string strAssemblyVersion = "0.0.0.0";
			string strAssemblyName = "";
			string strAssemblyCodebase = "";
			if (asm != null)
			{
				System.Reflection.AssemblyName asmName = asm.GetName();
				if (asmName != null)
				{
					strAssemblyVersion = asmName.Version.ToString();
					strAssemblyName = asmName.Name;
					strAssemblyCodebase = asmName.EscapedCodeBase;
				}
			}
			UniqueIdentifier = String.Format("Singleton-{0}-{1}-{2}",
				strAssemblyName, strAssemblyVersion, strAssemblyCodebase );
			SingletonCommunicatorName = UniqueIdentifier + ".rem";
		}

		/// <summary>
		/// This function should be called instead of Application.Run.  If appropriate, it will start
		/// a new application, or it will contact the primary running instance, via SAO,
		/// and run a secondary form there.
		/// </summary>
		/// <example>
		/// A typical Main() function in C# for UserApplicationContext:
		///     static int Main(string[] args)
		///     {
		///         UserApplicationContext.Run(args, typeof(UserApplication1));
		///         return 0;
		///     }
		/// </example>
        public static int Run(string[] args, Type userApplicationType) 
        {
			SingleInstance = new Mutex(false, UniqueIdentifier);

			//
			// If the instance is already running, then grab the URL from the user's registry entry
			// and get a reference to that object.
			//
			if (!SingleInstance.WaitOne(1, true)) 
			{
				Microsoft.Win32.RegistryKey Key = Application.UserAppDataRegistry;
				SingletonCommunicatorUrl = (string)Key.GetValue(SingletonCommunicatorName);
				Key.Close();

				//
				// Connect over an authenticated, encrypted channel
				//
				// (where the tcp channel can't be secured, as under Mono, it runs unsecured on loopback only)
				TcpClientChannel tcpClient = new TcpClientChannel();
				ChannelServices.RegisterChannel(tcpClient, (object)tcpClient is ISecurableChannel);

				SingletonCommunicator Comm = (SingletonCommunicator)RemotingServices.Connect(typeof(SingletonCommunicator), SingletonCommunicatorUrl);
				Comm.ProcessRun(args, userApplicationType);
			}
			//
			// If this is the first instance, then create the remotable object, register the url in the user's registry
			// and start it.
			//
			else 
			{
				SingletonCommunicator Comm = new SingletonCommunicator();
				RemotingServices.Marshal(Comm, SingletonCommunicatorName);
				Communicator = Comm;

				//
				// Bind to the loopback address on a free port, requiring authenticated, encrypted connections
				//
				IDictionary properties = new Hashtable(3);
				properties["bindTo"] = "127.0.0.1";
				properties["port"] = 0;
				properties["impersonate"] = false;
				TcpChannel tcpc = new TcpChannel(properties, null, null);
				ChannelServices.RegisterChannel(tcpc, (object)tcpc is ISecurableChannel);

				//
				// Store the registry entry in the user registry
				//
				SingletonCommunicatorUrl = tcpc.GetUrlsForUri(SingletonCommunicatorName)[0];
				Microsoft.Win32.RegistryKey Key = Application.UserAppDataRegistry;
				Key.SetValue(SingletonCommunicatorName, SingletonCommunicatorUrl);
				Key.Close();

				return ProcessRun(args, userApplicationType);
			}

			return 0;
		}

		internal static int ProcessRun(string[] args, Type userApplicationType)
		{
			// This runs in the first instance, beside the communicator (a proxy of it would go over tcp under Mono)
			SingletonCommunicator Comm = Communicator;

			//
			// If the control is null, then this is the first call.  We'll create a new CommunicatorControl on
			// this thread so that it will receive the Threaded Invoke calls.
			//
			if (null == Comm.Control) 
			{
				Comm.Control = new SingletonCommunicatorControl();
				IntPtr Handle = Comm.Control.Handle;

				UserApplicationContext app = (UserApplicationContext)Activator.CreateInstance(userApplicationType, true);
				Comm.Control.App = app;
				Comm.Control.App.FirstInstanceRun(args);
			}
			else 
			{
				//
				// The first instance has already been created, so just forward the run on to the existing CommunicationThread
				//
				Comm.Control.App.SecondInstanceRun(args);
			}

			return 0;
		}

		private delegate int ProcessMainCallback(string[] args, Type userApplicationType);

		private static Mutex SingleInstance;
		private static readonly string UniqueIdentifier;
		private static readonly string SingletonCommunicatorName;
		private static string SingletonCommunicatorUrl;
		private static SingletonCommunicator Communicator;

		#endregion

	}
}
