/*
 * RTF element for a line break: Locked is set on construction, InnerText is Environment.NewLine,
 * ToString gives "line".
 */
using System;

namespace XDesigner.RTF
{
    [Serializable]
    public class RTFDomLine : RTFDomElement
    {
        public RTFDomLine()
        {
            Locked = true;
        }
        public override string InnerText { get { return Environment.NewLine; } }
        public override string ToString()
        {
            return "line";
        }
    }
}
