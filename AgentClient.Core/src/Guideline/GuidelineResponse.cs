/*
 * Parses a guideline response payload into a Guideline with its pages and elements. The
 * constructor reads an error code and a guideline record (id, name, topicality, page list), then
 * CreatePages, CreatePageData and CreateElements walk the nested DataItems by position;
 * CreateElement picks the element data class by type and reads type-specific fields from sub-item
 * 4. Short records are skipped and failing elements are logged and dropped, so one faulty entry
 * does not lose the rest.
 */
namespace AgentClient.Core.Guideline
{
    using System;
    using System.Collections.Generic;
    using CrossCutting.Logger;
    using Common;
    using Communication;
    using Enums;
    using System.Text;

    /// <summary>
    /// Guideline received from the AcdServer
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.GuidelineResponse)]
    public class GuidelineResponse : PowerMessage, IGuidelineInfo
    {
        /// <summary>
        /// Unique Id of this guideline (teplate)
        /// </summary>
        private readonly int id;

        /// <summary>
        /// The text of this guideline (template)
        /// </summary>
        private readonly string name;

        /// <summary>
        /// The latest version of the pages of this guideline
        /// </summary>
        private readonly DateTime topicality;

        /// <summary>
        /// Stays null when the error code is non-zero or no guideline record follows.
        /// </summary>
        private readonly Guideline guideLine;

        /// <summary>
        /// Construct an instance from a PowerHeader and an data-string
        /// </summary>
        /// <param name="header">The PowerMessage header</param>
        /// <param name="data">The payload</param>
        public GuidelineResponse(PowerHeader header, string data)
            : base(header)
        {
            try
            {
                // Item 0 is the error code; item 1 is the guideline record.
                DataItems di = new DataItems(data);

                int errorCode = di[0].GetInt();

                // On failure the fields keep their defaults, so GuidelineId is 0 and GuideLine is
                // null when GuidelineController stores the response.
                if (errorCode != 0) return;
                if (di.Ubound < 1) return;

                id = di[1][0].GetInt();
                name = di[1][1].GetString();
                topicality = di[1][2].GetDateTime();
                // Every page receives the guideline's topicality, as the record carries only this
                // one value.
                guideLine = CreateGuideline(di[1][3], topicality);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                // Rethrown after logging so a malformed payload does not yield a half-built
                // response.
                throw;
            }            
        }

        /// <summary>
        /// The received Guideline
        /// </summary>
        public Guideline GuideLine
        {
            get { return guideLine; }
        }        

        private Guideline CreateGuideline(IEnumerable<DataItems> dataItems, DateTime topicality)
        {
            var pages = CreatePages(dataItems, topicality);
            return new Guideline(this, pages);
        }

        private IEnumerable<GuidelinePageData> CreatePages(IEnumerable<DataItems> dataItems, DateTime topicality)
        {            
            IList<GuidelinePageData> list = new List<GuidelinePageData>();
            foreach (DataItems di in dataItems)
            {
                // A page record needs at least fields 0 to 5; shorter ones are skipped silently.
                if (di.Ubound < 5) continue;
                list.Add(CreatePageData(di, topicality));
            }
            return list;
        }

        public GuidelinePageData CreatePageData(DataItems dataItems, DateTime topicality)
        {
            // Page layout: 0 id, 1 name, 2 element list, 3 description, 4 decision element id, 5
            // next page id, 6 design type.
            var id = dataItems[0].GetInt();
            var name = dataItems[1].GetString();
            var description = dataItems[3].GetString();
            var elements = CreateElements(dataItems[2]);
            // Elements are built first because the decision element is looked up among them by the
            // id in field 4.
            var decisionElement = GetMultiChoiceElementData(elements, dataItems[4].GetInt());
            var nextPageId = dataItems[5].GetInt();
            var designType = dataItems[6].GetInt(1);
            // Design type 2 means SmallView; any other value, e.g. 1, gives the normal view.
            return new GuidelinePageData(id, name, description, elements, decisionElement, nextPageId, topicality, designType == 2);
        }

        protected static MultiChoiceElementData GetMultiChoiceElementData(IEnumerable<ElementData> elements, int pageId)
        {
            foreach (ElementData elementData in elements)
            {
                // The first element matching both the id and the multiple-choice type wins; an id
                // that matches only a text box, for instance, gives null.
                if(elementData.Id == pageId && elementData is MultiChoiceElementData)
                    return (MultiChoiceElementData) elementData;
            }
            return null;
        }

        protected static IList<ElementData> CreateElements(IEnumerable<DataItems> dataItem)
        {
            var list = new List<ElementData>();
            foreach (DataItems di in dataItem)
            {
                try
                {
                    // Each element is isolated: an exception, such as invalid Base64 in an option,
                    // drops only that element and the page keeps the rest.
                    ElementData elementData = CreateElement(di);
                    if (elementData != null)
                        list.Add(elementData);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
            return list;
        }

        protected static ElementData CreateElement(DataItems dataItems)
        {
            // Sub-item 4 must exist for every type, even info text, which does not read it.
            if (dataItems.Ubound < 4) return null;

            // Element layout: 0 id, 1 sub-list whose first entry is the text, 2 required flag, 3
            // element type, 4 type-specific data.
            var elementId = dataItems[0].GetInt();            
            string text = dataItems[1][0].GetString();
            bool required = dataItems[2].GetBool();
            var elementType = (PageElementTypes)dataItems[3].GetInt();
            switch (elementType)
            {
                case PageElementTypes.InfoText:
                    return new InfoElementData(elementId, text);

                case PageElementTypes.TextBox:
                    // Text box sub-items: 0 format, 1 max length, 2 visible lines, 3 back color, 4
                    // fore color, 5 to 7 bold, italic and underlined, 8 validation pattern and 9
                    // its message.
                    var format = (TextStringFormat)dataItems[4][0].GetInt(0);
                    var maxlength = dataItems[4][1].GetInt();
                    var visibleLines = dataItems[4][2].GetInt();

                    string regexValidation = dataItems[4][8].GetString(string.Empty);
                    string regexValMess = dataItems[4][9].GetString(string.Empty);

                    var textBoxData = new TextBoxElementData(elementId, text, required, format, regexValidation, regexValMess, maxlength, visibleLines)
                                          {
                                              BackColor = dataItems[4][3].GetInt(0),
                                              ForeColor = dataItems[4][4].GetInt(0),
                                              Bold = dataItems[4][5].GetBool(false),
                                              Italic = dataItems[4][6].GetBool(false),
                                              Underlined = dataItems[4][7].GetBool(false),
                                          };
                    return textBoxData;

                case PageElementTypes.ComboBox:
                case PageElementTypes.CheckBox:
                case PageElementTypes.RadioButton:
                    // Combo box, check box and radio button share one data class; the element type
                    // is passed along to tell them apart, with sub-item 0 as the preselected entry
                    // and sub-item 1 as the option list.
                    int preselected = dataItems[4][0].GetInt();
                    IEnumerable<ElementOption> elementOptions = CreateElementOptions(dataItems[4][1]);
                    return new MultiChoiceElementData(elementId, text, required, elementType, preselected, elementOptions);                    

                case PageElementTypes.LinkList:
                    // Here sub-item 4 is itself the list of link records.
                    IList<Link> linkList = CreateLinkList(dataItems[4]);
                    return new LinkListElementData(elementId, text, required, linkList);

                case PageElementTypes.Paragraph:
                    // Sub-item 4 is a single number for paragraphs; the text and required flag
                    // read above are not passed on.
                    var maxVisibleLines = dataItems[4].GetInt();
                    return new GuidelineParagraphData(maxVisibleLines, elementId);
            }
            // Unknown types return null, which CreateElements leaves out of the page.
            Logger.Error("GuidelineResponse.CreateElement unknown elementType {0} ignored", elementType);
            return null;
        }

        private static IList<Link> CreateLinkList(IEnumerable<DataItems> dataItems)
        {
            var list = new List<Link>();
            foreach (DataItems di in dataItems)
            {
                // A link needs three fields: an int and two strings, passed to Link in that order.
                if (di.Ubound < 2) continue;
                list.Add(new Link(di[0].GetInt(), di[1].GetString(), di[2].GetString()));
            }
            return list;
        }

        protected static IEnumerable<ElementOption> CreateElementOptions(IEnumerable<DataItems> dataItems)
        {
            var list = new List<ElementOption>();
            foreach (DataItems di in dataItems)
            {
                // An option needs fields 0 to 3; field 2 holds two strings, the second stored as
                // Base64 of UTF-8 bytes and decoded here, which throws FormatException on invalid
                // Base64.
                if (di.Ubound < 3) continue;

                list.Add(new ElementOption(di[0].GetInt(), di[1].GetString(), di[2][0].GetString(), di[3].GetInt(),
                                           Encoding.UTF8.GetString(Convert.FromBase64String(di[2][1].GetString()))));
            }
            return list;
        }

        /// <summary>
        /// The unique Id of this Guideline
        /// </summary>
        public int GuidelineId
        {
            get { return id; }
        }

        /// <summary>
        /// The name (text) of this Guideline
        /// </summary>
        public string GuidelineName
        {
            get { return name; }
        }

        /// <summary>
        /// The latest version of the pages of this Guideline
        /// </summary>
        public DateTime Topicality
        {
            get { return topicality; }
        }

        /// <summary>
        /// Format a printable representation of the "data" of this message
        /// </summary>
        /// <param name="data">The "data" of this message</param>
        /// <returns>A printable representation of the "data" of this message</returns>
        /// <remarks>
        /// Overridden to truncate the result
        /// </remarks>
        internal override string GetLogAbleData(string data)
        {
            return base.GetLogAbleData(data).Limit(768);
        }
    }
}
