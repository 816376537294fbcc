// Stand-in for SpeechLib, the COM interop of SAPI 5.1 (sapi.dll): the voice, the shared recognition
// context, its grammars and results, as 009 PhotoAlbumWindow and 010 PhotoAlbumForm call them.
// No speech engine, sound card or microphone can be had here: SpVoice speaks to nothing, and the
// recognizer hears nothing, so Recognition is raised only when text is fed in through
// Recognizer.EmulateRecognition (as SAPI allows). Fed text is matched for real against the phrases of
// the enabled grammars' active rules (from CmdLoadFromFile XML grammars or rules built with
// Rules.Add / AddWordTransition); a match raises Recognition with that rule's name and the text.
using System;
using System.Collections;
using System.Xml;

namespace SpeechLib
{
	[Flags]
	public enum SpeechVoiceSpeakFlags { SVSFDefault = 0, SVSFlagsAsync = 1, SVSFPurgeBeforeSpeak = 2, SVSFIsFilename = 4, SVSFIsXML = 8, SVSFIsNotXML = 16 }
	public enum SpeechRecognitionType { SRTStandard = 0, SRTAutopause = 1, SRTEmulated = 2 }
	public enum SpeechLoadOption { SLOStatic = 0, SLODynamic = 1 }
	public enum SpeechRuleState { SGDSInactive = 0, SGDSActive = 1, SGDSActiveWithAutoPause = 3 }
	[Flags]
	public enum SpeechRuleAttributes { SRATopLevel = 1, SRADefaultToActive = 2, SRADynamic = 32 }
	public enum SpeechGrammarWordType { SGDisplay = 0, SGLexical = 1, SGPronounciation = 2 }
	public enum SpeechGrammarState { SGSDisabled = 0, SGSEnabled = 1, SGSExclusive = 3 }

	public delegate void _ISpeechRecoContextEvents_RecognitionEventHandler(int StreamNumber, object StreamPosition, SpeechRecognitionType RecognitionType, ISpeechRecoResult Result);

	/// <summary>The text-to-speech voice; with no audio device it speaks to nothing.</summary>
	public class SpVoice
	{
		private int streams;

		/// <summary>Speaks the text; returns the stream number of the speech.</summary>
		public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
		{
			return ++streams;
		}
	}

	/// <summary>A recognition context on the shared recognizer; raises Recognition for matched phrases.</summary>
	public class SpSharedRecoContext
	{
		public event _ISpeechRecoContextEvents_RecognitionEventHandler Recognition;

		private ISpeechRecognizer recognizer;
		internal ArrayList grammars = new ArrayList();
		private int streams;

		public SpSharedRecoContext()
		{
			recognizer = new ISpeechRecognizer(this);
		}

		public ISpeechRecognizer Recognizer { get { return recognizer; } }

		public ISpeechRecoGrammar CreateGrammar(object GrammarId)
		{
			ISpeechRecoGrammar grammar = new ISpeechRecoGrammar();
			grammars.Add(grammar);
			return grammar;
		}

		internal void Hear(string text)
		{
			foreach (ISpeechRecoGrammar grammar in grammars)
			{
				ISpeechGrammarRule rule = grammar.Match(text);
				if (rule != null)
				{
					if (Recognition != null)
						Recognition(++streams, 0, SpeechRecognitionType.SRTEmulated, new ISpeechRecoResult(new ISpeechPhraseInfo(rule.Name, text)));
					return;
				}
			}
		}
	}

	public class ISpeechObjectToken
	{
		private string description;
		internal ISpeechObjectToken(string description) { this.description = description; }
		public string GetDescription(int Locale) { return description; }
	}

	public class ISpeechRecognizer
	{
		private SpSharedRecoContext context;
		private ISpeechObjectToken profile = new ISpeechObjectToken("Default speech profile");

		internal ISpeechRecognizer(SpSharedRecoContext context) { this.context = context; }

		public ISpeechObjectToken Profile { get { return profile; } }

		/// <summary>The engine's training and profile dialogs; this recognizer has none.</summary>
		public bool IsUISupported(string TypeOfUI, ref object ExtraData)
		{
			return false;
		}

		public void DisplayUI(int hWndParent, string Title, string TypeOfUI, ref object ExtraData)
		{
			throw new NotSupportedException("The recognizer has no " + TypeOfUI + " dialog.");
		}

		/// <summary>Feeds text to the recognizer as if it had been heard (a string or an array of words).</summary>
		public void EmulateRecognition(object TextElements, ref object ElementDisplayAttributes, int LanguageId)
		{
			string text = TextElements as string;
			if (TextElements is Array)
				text = String.Join(" ", (string[])TextElements);
			context.Hear(text == null ? "" : text);
		}
	}

	public class ISpeechRecoGrammar
	{
		private ISpeechGrammarRules rules = new ISpeechGrammarRules();
		private SpeechGrammarState state = SpeechGrammarState.SGSEnabled;

		public ISpeechGrammarRules Rules { get { return rules; } }
		public SpeechGrammarState State { get { return state; } set { state = value; } }

		/// <summary>Loads a SAPI XML grammar in place of the current rules: each RULE, its P phrases.</summary>
		public void CmdLoadFromFile(string FileName, SpeechLoadOption LoadOption)
		{
			XmlDocument document = new XmlDocument();
			document.Load(FileName);
			rules = new ISpeechGrammarRules();
			int id = 1;
			foreach (XmlElement element in document.GetElementsByTagName("RULE"))
			{
				string name = element.GetAttribute("NAME");
				if (name.Length == 0)
					name = element.GetAttribute("ID");
				bool topLevel = element.HasAttribute("TOPLEVEL");
				ISpeechGrammarRule rule = rules.Add(name, topLevel ? SpeechRuleAttributes.SRATopLevel : 0, id++);
				rule.active = element.GetAttribute("TOPLEVEL").ToUpper() == "ACTIVE";
				XmlNodeList phrases = element.GetElementsByTagName("P");
				if (phrases.Count == 0)
					rule.phrases.Add(Normalize(element.InnerText));
				foreach (XmlElement phrase in phrases)
					rule.phrases.Add(Normalize(phrase.InnerText));
			}
		}

		/// <summary>Sets the state of the rule of that id, or of every top-level rule for id 0.</summary>
		public void CmdSetRuleIdState(int RuleId, SpeechRuleState State)
		{
			foreach (ISpeechGrammarRule rule in rules.list)
				if (RuleId == 0 ? (rule.Attributes & SpeechRuleAttributes.SRATopLevel) != 0 : rule.Id == RuleId)
					rule.active = State != SpeechRuleState.SGDSInactive;
		}

		public void CmdSetRuleState(string Name, SpeechRuleState State)
		{
			foreach (ISpeechGrammarRule rule in rules.list)
				if (rule.Name == Name)
					rule.active = State != SpeechRuleState.SGDSInactive;
		}

		internal ISpeechGrammarRule Match(string text)
		{
			if (state == SpeechGrammarState.SGSDisabled)
				return null;
			text = Normalize(text);
			foreach (ISpeechGrammarRule rule in rules.list)
				if (rule.active && rule.phrases.Contains(text))
					return rule;
			return null;
		}

		internal static string Normalize(string text)
		{
			return String.Join(" ", text.ToLower().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}

	public class ISpeechGrammarRules
	{
		internal ArrayList list = new ArrayList();

		public ISpeechGrammarRule Add(string RuleName, SpeechRuleAttributes Attributes, int RuleId)
		{
			ISpeechGrammarRule rule = new ISpeechGrammarRule(RuleName, Attributes, RuleId);
			list.Add(rule);
			return rule;
		}

		public void Commit() { }
	}

	public class ISpeechGrammarRule
	{
		private string name;
		private SpeechRuleAttributes attributes;
		private int id;
		internal bool active;
		internal ArrayList phrases = new ArrayList();

		internal ISpeechGrammarRule(string name, SpeechRuleAttributes attributes, int id)
		{
			this.name = name;
			this.attributes = attributes;
			this.id = id;
		}

		public string Name { get { return name; } }
		public SpeechRuleAttributes Attributes { get { return attributes; } }
		public int Id { get { return id; } }
		public ISpeechGrammarRuleState InitialState { get { return new ISpeechGrammarRuleState(this); } }
	}

	public class ISpeechGrammarRuleState
	{
		private ISpeechGrammarRule rule;
		internal ISpeechGrammarRuleState(ISpeechGrammarRule rule) { this.rule = rule; }

		/// <summary>Adds the words (split at the separators) as a phrase of the rule.</summary>
		public void AddWordTransition(ISpeechGrammarRuleState DestState, string Words, string Separators, SpeechGrammarWordType Type, string PropertyName, int PropertyId, ref object PropertyValue, float Weight)
		{
			string[] words = Words.Split(Separators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			rule.phrases.Add(ISpeechRecoGrammar.Normalize(String.Join(" ", words)));
		}
	}

	public class ISpeechRecoResult
	{
		private ISpeechPhraseInfo phraseInfo;
		internal ISpeechRecoResult(ISpeechPhraseInfo phraseInfo) { this.phraseInfo = phraseInfo; }
		public ISpeechPhraseInfo PhraseInfo { get { return phraseInfo; } }
	}

	public class ISpeechPhraseInfo
	{
		private ISpeechPhraseRule rule;
		private string[] words;
		private ISpeechPhraseElements elements;

		internal ISpeechPhraseInfo(string ruleName, string text)
		{
			rule = new ISpeechPhraseRule(ruleName);
			words = ISpeechRecoGrammar.Normalize(text).Split(' ');
			elements = new ISpeechPhraseElements(words.Length);
		}

		public ISpeechPhraseRule Rule { get { return rule; } }
		public ISpeechPhraseElements Elements { get { return elements; } }

		/// <summary>The words from StartElement, Elements of them (-1 for all), joined by spaces.</summary>
		public string GetText(int StartElement, int Elements, bool UseReplacements)
		{
			int count = Elements < 0 ? words.Length - StartElement : Math.Min(Elements, words.Length - StartElement);
			return String.Join(" ", words, StartElement, count);
		}
	}

	public class ISpeechPhraseRule
	{
		private string name;
		internal ISpeechPhraseRule(string name) { this.name = name; }
		public string Name { get { return name; } }
	}

	public class ISpeechPhraseElements
	{
		private int count;
		internal ISpeechPhraseElements(int count) { this.count = count; }
		public int Count { get { return count; } }

		/// <summary>An element of the phrase; fed text is heard with full confidence.</summary>
		public ISpeechPhraseElement Item(int Index)
		{
			if (Index < 0 || Index >= count)
				throw new ArgumentOutOfRangeException("Index");
			return new ISpeechPhraseElement(1.0f);
		}
	}

	public class ISpeechPhraseElement
	{
		private float confidence;
		internal ISpeechPhraseElement(float confidence) { this.confidence = confidence; }
		public float EngineConfidence { get { return confidence; } }
	}
}
