/*
 * Converts a description of hardware connections and boards to and from XML. Connections holds a
 * list of ConnectionParameters and a list of Board objects. Each ConnectionParameters pairs a
 * CAENDPP_ConnectionParams_t with a Local or Remote InstanceType. Each Board has a model, a serial
 * number and a Channel list. Reading starts at Connections.FromXmlNode, which finds the Parameters
 * and Board elements and hands each to the nested type's own FromXmlNode; writing goes the other
 * way, with each ToXmlNode building an element on the caller's XmlDocument that the parent
 * appends. The element and attribute names written are the same ones read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using welroNor.Util;

namespace welroNor
{
	public class Connections
	{
		/// <summary>
		/// childNodeName is used as a relative XPath, so it matches the first direct child element
		/// with that name. A missing child throws, which makes every field read through this helper
		/// mandatory; an empty element yields an empty string instead.
		/// </summary>
		private static string GetFirstChildValue(XmlNode node, string childNodeName)
		{
			string xpath = childNodeName;
			XmlNode childNode = node.SelectSingleNode(xpath);

			if (childNode == null)
				throw new Exception("Missing node " + childNodeName + ". Can't create ConnectionParameters object.");

			return childNode.InnerText;
		}


		/// <summary>
		/// Both fields are readonly and set only by the constructor, so a parsed instance cannot be
		/// changed afterwards.
		/// </summary>
		public class ConnectionParameters
		{
			public readonly CAENDPP_ConnectionParams_t connectionParameters;
			public readonly InstanceType instanceType;

			public ConnectionParameters(CAENDPP_ConnectionParams_t cp, InstanceType it)
			{
				connectionParameters = cp;
				instanceType = it;
			}

			public static ConnectionParameters FromXmlNode(XmlNode node)
			{
				CAENDPP_ConnectionParams_t connectionParameters = new CAENDPP_ConnectionParams_t();
				// A fixed 256-byte buffer is allocated for the address before the IP text is
				// copied into it by reference.
				connectionParameters.ETHAddress = new byte[256];

				// Enum.Parse needs the exact member name, case-sensitive by default, or a numeric
				// string; ToXmlNode writes LinkType with ToString, which gives that name. The
				// integer fields go through Convert, which throws on non-numeric text and on
				// values outside the target type, such as a negative VMEBaseAddress.
				connectionParameters.LinkType = (CAENDPP_ConnectionType) Enum.Parse(typeof(CAENDPP_ConnectionType), GetFirstChildValue(node, "LinkType"));
				connectionParameters.LinkNum = Convert.ToInt32(GetFirstChildValue(node, "LinkNumber"));
				connectionParameters.ConetNode = Convert.ToInt32(GetFirstChildValue(node, "ConetNode"));
				connectionParameters.VMEBaseAddress = Convert.ToUInt32(GetFirstChildValue(node, "VMEBaseAddress"));

				string ipAddress = GetFirstChildValue(node, "IPAddress");

				if (ipAddress != null)
				{
					General.CharArrayToByteArray(ipAddress.ToCharArray(), ref connectionParameters.ETHAddress);
				}

				// InstanceType is read last; a name in the wrong case, such as local, throws from
				// Enum.Parse.
				InstanceType instanceType = (InstanceType) Enum.Parse(typeof(InstanceType), GetFirstChildValue(node, "InstanceType"));

				return new ConnectionParameters(connectionParameters, instanceType);
			}

			public XmlNode ToXmlNode(XmlDocument doc)
			{
				XmlNode node = doc.CreateElement("Parameters");
				// Each row of this name/value table becomes one child element whose text is the
				// value, in the same order FromXmlNode reads them. A null ETHAddress is written as
				// an empty IPAddress element rather than left out, so the element FromXmlNode
				// requires is still present.
				string[,] values = {
					{ "LinkType", connectionParameters.LinkType.ToString() },
					{ "LinkNumber", connectionParameters.LinkNum.ToString() },
					{ "ConetNode", connectionParameters.ConetNode.ToString() },
					{ "VMEBaseAddress", connectionParameters.VMEBaseAddress.ToString() },
					{ "IPAddress", connectionParameters.ETHAddress == null ? "" : General.ByteArrayToString(connectionParameters.ETHAddress) },
					{ "InstanceType", instanceType.ToString() } };

				// GetLength(0) is the number of rows, six here.
				for (int i = 0; i < values.GetLength(0); i++)
				{
					XmlNode child = doc.CreateElement(values[i, 0]);
					child.InnerText = values[i, 1];
					node.AppendChild(child);
				}
				return node;
			}
		}

		public enum InstanceType
		{
			Local,Remote
		}

		public class Channel
		{
			public readonly int index;
			public readonly bool enabled;

			public Channel(int idx, bool enab)
			{
				index = idx;
				enabled = enab;
			}

			/// <summary>
			/// Both attributes must be present, since the indexer returns null for a missing one.
			/// Convert.ToBoolean accepts True or False in any letter case, which matches what
			/// bool.ToString writes in ToXmlNode.
			/// </summary>
			public static Channel FromXmlNode(XmlNode node)
			{
				int idx = Convert.ToInt32(node.Attributes["index"].Value);
				bool ena = Convert.ToBoolean(node.Attributes["enabled"].Value);

				return new Channel(idx, ena);
			}
			public XmlNode ToXmlNode(XmlDocument doc)
			{
				XmlElement node = doc.CreateElement("Channel");

				XmlAttribute attr = doc.CreateAttribute("index");
				attr.Value = index.ToString();
				node.Attributes.Append(attr);

				attr = doc.CreateAttribute("enabled");
				attr.Value =  enabled.ToString();
				node.Attributes.Append(attr);

				return node;
			}
		}

		public class Board
		{
			public readonly string model;
			public readonly int serial;
			public readonly List<Channel> channels;

			public Board(string mdl, int ser, List<Channel> chs)
			{
				model = mdl;
				serial = ser;
				channels = chs;
			}

			public static Board FromXmlNode(XmlNode node)
			{
				string mdl =  node.Attributes["model"].Value;
				int ser = Convert.ToInt32(node.Attributes["serial"].Value);

				List<Channel> chs = new List<Channel>();
				
				// Only direct Channel children are selected, in document order, so channel order
				// is kept; a board with no Channel elements gets an empty list.
				XmlNodeList chsXmlNodes = node.SelectNodes("Channel");

				foreach (XmlNode chXmlNode in chsXmlNodes)
					chs.Add(Channel.FromXmlNode(chXmlNode));

				return new Board(mdl, ser, chs);
			}
			public XmlNode ToXmlNode(XmlDocument doc)
			{
				XmlNode node = doc.CreateElement("Board");

				XmlAttribute attr = doc.CreateAttribute("model");
				attr.Value = model;
				node.Attributes.Append(attr);

				attr = doc.CreateAttribute("serial");
				attr.Value = serial.ToString();
				node.Attributes.Append(attr);

				// Channels are appended after the two attributes in list order; the list must not
				// be null.
				foreach(Channel ch in channels)
					node.AppendChild(ch.ToXmlNode(doc));

				return node;
			}
		}

		/// <summary>
		/// Both lists are stored as passed to the constructor, so a caller still holding them sees
		/// any later changes.
		/// </summary>
		public readonly List<ConnectionParameters> connectionParameters;
		public readonly List<Board> boards;

		public Connections(List<ConnectionParameters> cps, List<Board> brds)
		{
			connectionParameters = cps;
			boards = brds;
		}

		public static Connections FromXmlNode(XmlNode node)
		{
			List<ConnectionParameters> connectionParameters = new List<ConnectionParameters>();
			List<Board> boards = new List<Board>();

			// Both paths start with //, so they are searched across the whole document that owns
			// node, not only beneath node. Every matching Connections element in that document
			// contributes its entries.
			XmlNodeList connectionParametersXmlNodes = node.SelectNodes("//Connections/ConnectionParameters/Parameters");
			XmlNodeList boardsXmlNodes = node.SelectNodes("//Connections/Boards/Board");

			foreach (XmlNode cpXmlNode in connectionParametersXmlNodes)
			{
				connectionParameters.Add(ConnectionParameters.FromXmlNode(cpXmlNode));
			}

			foreach (XmlNode bXmlNode in boardsXmlNodes)
			{
				boards.Add(Board.FromXmlNode(bXmlNode));
			}

			
			// When nothing matches, both lists are empty, so a document without a Connections
			// element yields an empty Connections rather than an error.
			return new Connections(connectionParameters, boards);
		}

		public XmlNode ToXmlNode(XmlDocument doc)
		{
			// Builds the shape Connections/ConnectionParameters/Parameters and
			// Connections/Boards/Board, the same paths FromXmlNode reads. The node is created by
			// doc but not attached to it, so the caller must append it.
			XmlNode node = doc.CreateElement("Connections");
			XmlNode connsListNode = doc.CreateElement("ConnectionParameters");
			XmlNode boardsNode = doc.CreateElement("Boards");

			foreach (ConnectionParameters conn in connectionParameters)
			{
				connsListNode.AppendChild(conn.ToXmlNode(doc));
			}

			foreach (Board brd in boards)
			{
				boardsNode.AppendChild(brd.ToXmlNode(doc));
			}

			node.AppendChild(connsListNode);
			node.AppendChild(boardsNode);

			return node;
		}
	}
}
