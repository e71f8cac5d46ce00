/*
 * Keeps the agent's text module collections in step with the server. Three message kinds deliver
 * collections: a single message, a response, or a multi-part sequence. Each replaces the current
 * set and runs the topicality check. That check requests content for modules that are new or whose
 * timestamp differs from the id cache. When the content arrives, the cache is updated, every
 * collection pulls from it, and TextModulesChanged fires. The class also builds clipboard data
 * (plain text plus CF_HTML) and counts module use. Handlers are registered in the constructor and
 * removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer;
using AgentClient.CrossCutting.Logger;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace AgentClient.Core.TextModules
{
	public class TextModuleController : ControllerBase, IDisposable, ITextModuleController
	{
		#region Fields

		private readonly TelephonyAgent agent;
		private List<TextModuleCollection> textModuleCollections;
		/// <summary>
		/// Cache of the latest known module per id, shared across all collections.
		/// </summary>
		private readonly Dictionary<int, TextModule> textModuleDictionary;
		/// <summary>
		/// Ids requested by the most recent topicality check; an id found in two collections
		/// appears twice.
		/// </summary>
		private List<int> updateList;
		/// <summary>
		/// Stays null until UpdateUsageStatistic or the setter creates it.
		/// </summary>
		private Dictionary<int, int> textmoduleUsageStatistic;
		/// <summary>
		/// Parts of a multi-part collection message keyed by sequence number; a repeated sequence
		/// number replaces the part stored under it.
		/// </summary>
		private Dictionary<int, string> multiTextmoduleCache;
		/// <summary>
		/// The fragment is placed between the StartFragment and EndFragment comments that CF_HTML
		/// readers look for.
		/// </summary>
		private const string DefaultHtmlBody = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\"><HTML><HEAD></HEAD><BODY><!--StartFragment-->{0}<!--EndFragment--></BODY></HTML>";
		/// <summary>
		/// CF_HTML header. Each offset is right-aligned to 8 characters, so the header has the same
		/// length whether the offsets are 0 or real values below 100,000,000.
		/// </summary>
		private const string MarkerBlock =
			"Version:1.0\r\n" +
			"StartHTML:{0,8}\r\n" +
			"EndHTML:{1,8}\r\n" +
			"StartFragment:{2,8}\r\n" +
			"EndFragment:{3,8}\r\n" +
			"StartSelection:{2,8}\r\n" +
			"EndSelection:{3,8}\r\n" +
			"SourceURL:{4}\r\n" +
			"{5}";

		#endregion

		#region events

		public event EventHandler<TextModuleEventArgs> TextModulesChanged;
		#endregion

		public TextModuleController(TelephonyAgent agent)
		{
			try
			{
				this.agent = agent;
				textModuleCollections = new List<TextModuleCollection>();
				updateList = new List<int>();
				textModuleDictionary = new Dictionary<int, TextModule>();
				multiTextmoduleCache = new Dictionary<int, string>();
				// Registration comes last, so handlers never run before the fields exist. Any
				// failure is logged and leaves the controller partly built.
				RegisterMessageHandler();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void RegisterMessageHandler()
		{
			try
			{
				agent.RegisterMessageHandler(PowerMessageId.AcdTransitTextModuleCollection, HandleTextModuleCollection);
				agent.RegisterMessageHandler(PowerMessageId.AcdMultiTextModuleCollection, HandleMultiTextModuleCollection);
				agent.RegisterMessageHandler(PowerMessageId.TextModuleCollectionResponse, HandleTextModuleCollectionResponse);
				agent.RegisterMessageHandler(PowerMessageId.TextModuleResponse, HandleTextModuleResponse);
				agent.RegisterMessageHandler(PowerMessageId.AcdNewUmsInboundMessage, HandleUmsInboundResponse);
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void DeregisterMessageHandler()
		{
			try
			{
				// Must pass the same delegates that RegisterMessageHandler used for each id.
				agent.DeregisterMessageHandler(PowerMessageId.AcdTransitTextModuleCollection, HandleTextModuleCollection);
				agent.DeregisterMessageHandler(PowerMessageId.AcdMultiTextModuleCollection, HandleMultiTextModuleCollection);
				agent.DeregisterMessageHandler(PowerMessageId.TextModuleCollectionResponse, HandleTextModuleCollectionResponse);
				agent.DeregisterMessageHandler(PowerMessageId.TextModuleResponse, HandleTextModuleResponse);
				agent.DeregisterMessageHandler(PowerMessageId.AcdNewUmsInboundMessage, HandleUmsInboundResponse);
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleTextModuleCollection(object sender, PowerMessage message)
		{
			try
			{
				var tmcMessage = message as TextModuleCollectionMessage;
				// A message of another type clears the collections, and the check still runs and
				// raises the event.
				textModuleCollections = tmcMessage != null ? tmcMessage.TextModulesCollections : new List<TextModuleCollection>();
				CheckTextModuleTopicality();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleMultiTextModuleCollection(object sender, PowerMessage message)
		{
			try
			{
				var tmcMessage = message as MultiTextModuleCollectionMessage;
				if (tmcMessage == null) return;
				// Parts are stored by sequence number; until the last part arrives, nothing else
				// happens.
				multiTextmoduleCache[tmcMessage.SequenceNumber] = tmcMessage.MessagePart;

				if (tmcMessage.IsLastMessage)
				{
					var resultString = new System.Text.StringBuilder();
					// Parts are joined in ascending sequence number whatever their arrival order:
					// parts 2, 0, 1 join as 0, 1, 2. Gaps are not detected.
					foreach (var s in multiTextmoduleCache.OrderBy(x => x.Key).Select(x => x.Value))
					{
						resultString.Append(s);
					}
					// The cache is cleared only when the last part arrives; a sequence that never
					// ends keeps its parts until the next sequence's last part arrives.
					multiTextmoduleCache.Clear();
					textModuleCollections = MultiTextModuleCollectionMessage.GetTextModulesCollections(resultString.ToString());
					CheckTextModuleTopicality();
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private bool CheckMultiCollectionComplet()
		{
			if (multiTextmoduleCache.Count > 0)
			{
			}
			return true;
		}

		private void HandleTextModuleCollectionResponse(object sender, PowerMessage message)
		{
			try
			{
				var tmcResponse = message as TextModuleCollectionResponse;
				textModuleCollections = tmcResponse != null ? tmcResponse.AcdTextModuleCollections : new List<TextModuleCollection>();
				CheckTextModuleTopicality();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void CheckTextModuleTopicality()
		{
			try
			{
				// Example: cache {5 at T1}, incoming modules 5 at T2 and 7 give updateList [5, 7],
				// and 7 is cached as a placeholder.
				updateList = new List<int>();
				foreach (var tmc in textModuleCollections)
				{
					foreach (var tm in tmc.TextModules)
					{
						if (textModuleDictionary.ContainsKey(tm.Id))
						{
							// Unchanged modules are not requested; their new objects get their
							// content from the cache in UpdateTextModules.
							if (textModuleDictionary[tm.Id].Topicality != tm.Topicality)
							{
								updateList.Add(tm.Id);
							}
						}
						else
						{
							updateList.Add(tm.Id);
							// The collection's own object is cached until the response replaces
							// it.
							textModuleDictionary[tm.Id] = tm;
						}
					}
				}
				if (updateList.Count > 0)
				{
					// The change event is raised later, when the TextModuleResponse arrives.
					agent.Send(new TextModuleRequest(agent.AgentId, updateList));
				}
				else
				{
					// Nothing to fetch: the collections are still refreshed from the cache and the
					// event still fires.
					UpdateTextModules(new List<TextModule>());
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleTextModuleResponse(object sender, PowerMessage message)
		{
			try
			{
				var tmResponse = message as TextModuleResponse;
				// A message of another type is ignored, and no event is raised.
				if (tmResponse != null) UpdateTextModules(tmResponse.TextModules);
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleUmsInboundResponse(object sender, PowerMessage message)
		{
			try
			{
				// Clears the collections and notifies subscribers; the id cache is kept.
				textModuleCollections = new List<TextModuleCollection>();
				if (TextModulesChanged != null) TextModulesChanged(this, new TextModuleEventArgs(textModuleCollections));
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void UpdateTextModules(IEnumerable<TextModule> textModules)
		{
			try
			{
				// Order matters: the cache is updated first, then each collection copies from it,
				// then subscribers are told. Because TextModule.Update copies fields, collection
				// modules remain their own objects.
				foreach (var textModule in textModules)
				{
					textModuleDictionary[textModule.Id] = textModule;
				}
				foreach (var textModuleCollection in textModuleCollections)
				{
					textModuleCollection.UpdateTextModules(textModuleDictionary);
				}
				// Subscribers receive the live list.
				TextModulesChanged?.Invoke(this, new TextModuleEventArgs(textModuleCollections));
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		public IntPtr ClipboardViewerNext { get; set; }


		public Dictionary<int, int> TextmoduleUsageStatistic
		{
			get
			{
				return textmoduleUsageStatistic;
			}

			set
			{
				textmoduleUsageStatistic = value;
			}
		}

		/// <summary>
		/// Null or empty input, or a parse failure (which is logged), gives an empty string.
		/// </summary>
		private string GetUnformattedHtmlText(string html)
		{
			try
			{
				if (string.IsNullOrEmpty(html))
				{
					return string.Empty;
				}
				var htmlDoc = new HtmlDocument();
				htmlDoc.LoadHtml(html);
				var result = new StringWriter();
				ConvertTo(htmlDoc.DocumentNode, result);
				result.Flush();
				return result.ToString();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
			return string.Empty;
		}

		/// <summary>
		/// Depth-first walk. Comments are dropped, text inside script and style is skipped,
		/// whitespace-only text is skipped, entities are decoded, and each p element writes CRLF
		/// before its content. Example: "&lt;p&gt;a &amp;amp; b&lt;/p&gt;&lt;p&gt;c&lt;/p&gt;"
		/// gives "\r\na &amp; b\r\nc".
		/// </summary>
		private void ConvertTo(HtmlNode node, TextWriter outText)
		{
			try
			{
				switch (node.NodeType)
				{
					case HtmlNodeType.Comment:
						break;

					case HtmlNodeType.Document:
						ConvertContentTo(node, outText);
						break;

					case HtmlNodeType.Text:
						var parentName = node.ParentNode.Name;
						if ((parentName == "script") || (parentName == "style"))
							break;
						var html = ((HtmlTextNode)node).Text;
						// Skips text that HtmlAgilityPack classifies as an overlapped closing
						// element.
						if (HtmlNode.IsOverlappedClosingElement(html))
							break;
						if (html.Trim().Length > 0)
						{
							outText.Write(HtmlEntity.DeEntitize(html));
						}
						break;

					case HtmlNodeType.Element:
						switch (node.Name)
						{
							case "p":
								outText.Write("\r\n");
								break;
						}
						if (node.HasChildNodes)
						{
							ConvertContentTo(node, outText);
						}
						break;
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void ConvertContentTo(HtmlNode node, TextWriter outText)
		{
			try
			{
				foreach (var subItem in node.ChildNodes)
				{
					ConvertTo(subItem, outText);
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		public void CreateHtmlFormats(DataObject doObject, string text)
		{
			try
			{
				// The same DataObject gets the plain-text version via SetData and the CF_HTML
				// payload as TextDataFormat.Html.
				var unformattedHtml = GetUnformattedHtmlText(text);
				var formattedHtmlBody = text;

				doObject.SetData(unformattedHtml);
				var formattedHtmlFragment = ConvertToHtmlFragment(formattedHtmlBody);
				doObject.SetText(formattedHtmlFragment, TextDataFormat.Html);					
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}			
		}

		/// <summary>
		/// Builds a CF_HTML payload. Offsets are counted in UTF-8 bytes, as the clipboard holds it.
		/// </summary>
		private string ConvertToHtmlFragment(string fragment)
		{
			try
			{
				const string sourceUrl = "";
				// The header is formatted with zero offsets and an empty body only to measure its
				// length. Fixed-width padding makes the real header the same length, and its ASCII
				// characters make chars equal bytes.
				var formattedString = string.Format(MarkerBlock, 0, 0, 0, 0, sourceUrl, string.Empty);
				var position = formattedString.Length;
				var strFormatedString = string.Format(DefaultHtmlBody, fragment);

				// Example: with an H-byte header and a P-byte wrapper prefix, fragment "é" (2
				// UTF-8 bytes) gives StartFragment H+P and EndFragment H+P+2.
				var startFragment = position + Encoding.UTF8.GetByteCount(strFormatedString.Substring(0, strFormatedString.IndexOf(fragment, StringComparison.Ordinal)));
				var endFragment = startFragment + Encoding.UTF8.GetByteCount(fragment);
				// StartHTML is the header length; EndHTML adds the UTF-8 size of the whole wrapped
				// body.
				return string.Format(MarkerBlock, position, position + Encoding.UTF8.GetByteCount(strFormatedString), startFragment, endFragment, sourceUrl, strFormatedString);
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
			return string.Empty;
		}

		public void UpdateUsageStatistic(int id)
		{
			try
			{
				// The first use of id 3 stores 1, and a second use makes it 2.
				if (TextmoduleUsageStatistic == null) TextmoduleUsageStatistic = new Dictionary<int, int>();
				if (!TextmoduleUsageStatistic.ContainsKey(id)) TextmoduleUsageStatistic[id] = 1;
				else TextmoduleUsageStatistic[id] = TextmoduleUsageStatistic[id] + 1;

			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		public IEnumerable<TextModuleCollection> TextModuleCollections
		{
			get { return textModuleCollections; }
		}

		public void Dispose()
		{
			// Only removes the message handlers.
			DeregisterMessageHandler();
		}
	}
}
