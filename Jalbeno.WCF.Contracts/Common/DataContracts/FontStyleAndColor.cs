/*
 * Text styling sent over WCF: a System.Drawing font style with foreground and background colors.
 */
using System.Drawing;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    [DataContract]
    public class FontStyleAndColor
    {
        [DataMember]
        public FontStyle FontStyle { get; set; }

        [DataMember]
        public Color ForeColor { get; set; }

        [DataMember]
        public Color BackColor { get; set; }
    }
}
