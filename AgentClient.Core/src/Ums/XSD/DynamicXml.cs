/*
 * Lets callers build and read XML through C# `dynamic` syntax by wrapping one XElement and turning
 * member access into XML edits. Reading a member returns an attribute value, a child wrapper, or a
 * list of wrappers. Assigning a member sets an attribute or text, and calling a member with no
 * arguments appends an empty child element of that name. Wrappers returned from reads share the
 * same tree, so chains like `x.history.entry.uuid = ...` edit the document in place. The static
 * factories use this to assemble transaction and history elements, and `GetList` normalises reads
 * that may return zero, one or many children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;
	using AgentClient.Core.Acd;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using System.Xml.XPath;

	namespace AgentClient.Core.Ums.XSD
	{
	    public class DynamicXml : DynamicObject
	    {
	        /// <summary>
	        /// The element that every dynamic read and write acts on. Child wrappers made in
	        /// `TryGetMember` point into the same tree rather than holding copies.
	        /// </summary>
	        private XElement _root;
	        private DynamicXml(XElement root)
	        {
	            _root = root;
	        }

	        public DynamicXml(string name)
	        {
	            _root = new XElement(name);
	        }

	        /// <summary>
	        /// Each `x.name()` call appends an empty child that must exist before `x.name.attr =
	        /// ...`. A missing child reads back as null, and binding a member on null throws at
	        /// runtime. Children are appended in call order, so history holds entry, then
	        /// sentToAgent, then processingByAgent.
	        /// </summary>
	        public static DynamicXml CreateNewTransaction(string uuid, AcdAgent agent, AcdGroup group)
	        {
	            string xmlResult = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><transaction uuid=\"{0}\" version=\"{1}\" xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:noNamespaceSchemaLocation='transactions.xsd'></transaction>",
	                uuid, "1.0");
	            dynamic transaction = DynamicXml.Parse(xmlResult);

                transaction.history();
	            transaction.history.entry();
                transaction.history.entry.startTimestamp = DateTimeExtensions.UnixTimestamp;
                transaction.history.entry.uuid = Guid.NewGuid().ToString();
	            transaction.history.entry.version = "1.0";
	            transaction.history.entry.routingElementInfo();
	            transaction.history.entry.routingElementInfo.type = 0;
	            transaction.history.entry.routingElementInfo.id = 0;
	            transaction.history.entry.state = 0;

                AddSentToAgentHistory(transaction, agent, group);
                transaction.history.processingByAgent();

	            transaction.history.processingByAgent.startTimestamp = (DateTimeExtensions.UnixTimestamp);
	            transaction.history.processingByAgent.uuid = Guid.NewGuid().ToString();
	            transaction.history.processingByAgent.version = "1.0";
	            transaction.history.processingByAgent.routingElementInfo();
	            transaction.history.processingByAgent.routingElementInfo.type = 1;
	            transaction.history.processingByAgent.routingElementInfo.id = group.ItemId;
	            transaction.history.processingByAgent.routingElementInfo.agentId = agent.AgentId;
	            transaction.history.processingByAgent.routingElementInfo.Value = group.Name;
	            transaction.history.processingByAgent.state = 4;

	            transaction.workitems();

	            return transaction;
	        }

	        /// <summary>
	        /// The leading space before `&lt;note&gt;` is whitespace ahead of the root element,
	        /// which `XDocument.Parse` accepts. The returned wrapper's root is the note element
	        /// itself.
	        /// </summary>
	        public static DynamicXml CreateNewHistory(string text, int agentId, AcdGroup group)
	        {
	            string xmlResult = string.Format(" <note startTimestamp=\"{0}\" uuid=\"{1}\" version=\"{2}\"></note>",
	                DateTimeExtensions.UnixTimestamp, Guid.NewGuid(), "1.0");
	            dynamic history = DynamicXml.Parse(xmlResult);

	            history.routingElementInfo();
	            history.routingElementInfo.type = 1;
	            history.routingElementInfo.id = group.ItemId;
	            history.routingElementInfo.agentId = agentId;
	            history.routingElementInfo.Value = group.Name;
	            history.text();
	            history.text.Value = text;
	            return history;
	        }

	        public static DynamicXml CreateNewExternalForwarding(int agentId, AcdGroup group)
	        {
	            string xmlResult = string.Format(" <externalForwarding startTimestamp=\"{0}\" uuid=\"{1}\" version=\"{2}\"></externalForwarding>",
	                DateTimeExtensions.UnixTimestamp, Guid.NewGuid(), "1.0");
	            dynamic history = DynamicXml.Parse(xmlResult);

	            history.routingElementInfo();
	            history.routingElementInfo.type = 1;
	            history.routingElementInfo.id = group.ItemId;
	            history.routingElementInfo.agentId = agentId;
	            history.routingElementInfo.Value = group.Name;
				history.externalForwardingInfo();
				history.externalForwardingInfo.trigger = "client";

	            return history;
	        }

            /// <summary>
            /// Uses indexer syntax, which goes through `TrySetIndex`. Like member assignment, it
            /// creates each named attribute because none exists on the freshly appended element.
            /// </summary>
            private static void AddSentToAgentHistory(dynamic xml, AcdAgent agent, Group group)
			{
				xml.history.sentToAgent();
				xml.history.sentToAgent["startTimestamp"] = DateTimeExtensions.UnixTimestamp;
				xml.history.sentToAgent["uuid"] = Guid.NewGuid().ToString();
				xml.history.sentToAgent["state"] = 3;
				xml.history.sentToAgent["version"] = "1.0";
				xml.history.sentToAgent.routingElementInfo();
                xml.history.sentToAgent.routingElementInfo["type"] = 1;
				xml.history.sentToAgent.routingElementInfo["id"] = group.ItemId;
				xml.history.sentToAgent.routingElementInfo["agentId"] = agent.AgentId;
				xml.history.sentToAgent.routingElementInfo["agentName"] = agent.Name;
				xml.history.sentToAgent.routingElementInfo["agentExternalKey"] = "";
                xml.history.sentToAgent.routingElementInfo.Value = group.Name;
	        }

	        public static DynamicXml CreateNewFunctionalFieldHistory()
	        {
	            // The format string has no placeholders, so `String.Format` returns it unchanged.
	            string result = String.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><functionalFieldHistory></functionalFieldHistory>");
	            dynamic history = DynamicXml.Parse(result);

	            history.transactions();
	            history.fields();

	            return history;
	        }

	        public static DynamicXml Parse(string xmlString)
	        {
	            // Wraps only the root element, so the declaration in inputs such as
	            // `CreateNewTransaction`'s string is not kept. `ToXML` writes its own declaration.
	            return new DynamicXml(XDocument.Parse(xmlString).Root);
	        }

	        public static DynamicXml Load(string filename)
	        {
	            return new DynamicXml(XDocument.Load(filename).Root);
	        }

	        public IEnumerable<XElement> XPath(string xpath)
	        {
	            // The XPath is evaluated with `_root` as the context node, so relative paths start
	            // at this wrapper's element.
	            return _root.XPathSelectElements(xpath);
	        }


	        /// <summary>
	        /// Only a single string index is handled, as in `x["uuid"] = ...`. An existing
	        /// attribute gets `value.ToString()`, while a new one gets `value` through the
	        /// XAttribute constructor. Any other index shape falls back to `DynamicObject`, which
	        /// reports failure and so makes the runtime binder throw.
	        /// </summary>
	        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
	        {
	            if (indexes.Count() == 1)
	            {
	                if (indexes[0] is string)
	                {
	                    var attribute = _root.Attribute((string) indexes[0]);
	                    if (attribute != null)
	                    {
	                        attribute.Value = value.ToString();
	                        return true;
	                    }
	                    _root.Add(new XAttribute((string) indexes[0], value));
	                    return true;
	                }
	            }
	            return base.TrySetIndex(binder, indexes, value);
	        }

	        /// <summary>
	        /// A missing attribute reads as an empty string here, whereas `TryGetMember` yields
	        /// null for an unknown name.
	        /// </summary>
	        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
	        {
	            if (indexes.Count() == 1)
	            {
	                if (indexes[0] is string)
	                {
	                    var attribute = _root.Attribute((string) indexes[0]);
	                    if (attribute != null)
	                    {
	                        result = attribute.Value;
	                        return true;
	                    }
	                    result = "";
	                    return true;
	                }
	            }
	            return base.TryGetIndex(binder, indexes, out result);
	        }

	        /// <summary>
	        /// The binder is always told the call succeeded with result true. Argument lists other
	        /// than none or a single DynamicXml therefore do nothing silently.
	        /// </summary>
	        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
	        {
	            if (!args.Any())
	            {
	                // `Remove()` detaches this element from its parent element. A document root
	                // has no parent element, so the call is then a no-op.
	                if (binder.Name == "Remove")
	                {
	                    if (_root.Parent != null)
	                        _root.Remove();
	                }
	                else
	                    _root.Add(new XElement(binder.Name));
	            }
	            else if (args.Count() == 1 && (args[0] is DynamicXml))
	                _root.Add(XElement.Parse(args[0].ToString()));

	            result = true;
	            return true;
	        }

	        public override bool TrySetMember(SetMemberBinder binder, object value)
	        {
	            // `DynamicObject.TrySetMember` returns false by default, so the branches below
	            // handle every assignment. `Value` is checked first, so it always sets text
	            // content and never creates an attribute called Value.
	            if (!base.TrySetMember(binder, value))
	            {
	                if (binder.Name == "Value")
	                {
	                    _root.Value = value.ToString();
	                    return true;
	                }
	                // Assigning a `List<DynamicXml>` replaces all children of that name with
	                // reparsed copies of the list items, in list order. An empty list just deletes
	                // them.
	                if (value is List<DynamicXml>)
	                {
	                    _root.Elements(binder.Name).Remove();
	                    foreach (var item in (IEnumerable)value)
	                    {
	                        _root.Add(XElement.Parse(item.ToString()));
	                    }
	                    return true;
	                }

	                var element = _root.Element(binder.Name);

	                if (element != null)
	                {
	                    if (element.HasElements)
	                    {
	                        _root.Element(binder.Name).RemoveAll();
	                        _root.Add(XElement.Parse(value.ToString()));
	                    }
	                    return true;
	                }
	                // An attribute is created only when neither a child element nor an attribute
	                // of that name exists. For example, assigning `type = 1` to a new
	                // `routingElementInfo` adds `type="1"`.
	                var attribute = _root.Attribute(binder.Name);
	                if (attribute != null)
	                {
	                    attribute.SetValue(value);
	                    return true;
	                }

	                _root.Add(new XAttribute(binder.Name, value));
	            }
	            return true;
	        }

	        /// <summary>
	        /// The lookup order is attribute, then several children, then one child, then `Value`
	        /// text. An attribute therefore hides a child element of the same name. When more than
	        /// one child matches, the result is a `List&lt;DynamicXml&gt;`, so chained member
	        /// access on it will fail.
	        /// </summary>
	        public override bool TryGetMember(GetMemberBinder binder, out object result)
	        {
	            result = null;
	            var attribute = _root.Attribute(binder.Name);
	            if (attribute != null)
	            {
	                result = attribute.Value;
	                return true;
	            }

	            var childs = _root.Elements(binder.Name);
	            if (childs.Count() > 1)
	            {
	                result = childs.Select(n => new DynamicXml(n)).ToList();
	                return true;
	            }
	            var element = _root.Element(binder.Name);
	            if (element != null)
	            {
	                result = new DynamicXml(element);
	                return true;
	            }
	            if (binder.Name == "Value")
	            {
	                result = _root.Value;
	            }
	            // An unknown name still reports success, with result null, so reads of absent data
	            // do not throw until the null is used.
	            return true;
	        }

	        public override string ToString()
	        {
	            return _root.ToString();
	        }


	        // trick return zero or more elements of same name node or empty list in dynamic object context
	        public static IEnumerable<DynamicXml> GetList(object dynamicObject)
	        {
	            // Turns a `TryGetMember` result into a sequence. Null becomes an empty list, a
	            // list passes through, and a single wrapper becomes a one-item list. Any other
	            // object type throws on the cast.
	            if (dynamicObject == null) return new List<DynamicXml>();
	            if ((dynamicObject as IEnumerable<DynamicXml>) != null) return (IEnumerable<DynamicXml>)dynamicObject;
	            return new List<DynamicXml>() {(DynamicXml)dynamicObject};
	        }

	        public static DynamicXml GetLastListElement(object dynamicObject)
	        {
	            {
	                // Returns null when there were no matching children.
	                return GetList(dynamicObject).LastOrDefault();
	            }
	        }

	        public string GetRootName()
	        {
	            return _root.Name.LocalName;
	        }

	        public string ToXML()
	        {
	            // `XDocument.ToString` leaves out the declaration, so it is prepended separately.
	            // Disabling formatting keeps the body on one line without added indentation.
	            XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), _root);

	            return xDoc.Declaration.ToString() + xDoc.ToString(SaveOptions.DisableFormatting).ToString();
	        }

	        public DynamicXml Clone()
	        {
	            // Round-trips through the string form, so the copy shares no nodes with this
	            // wrapper.
	            return Parse(this.ToString());
	        }
	    }
	}
