// Stand-in for the maker's framework libraries: the Active Directory cache and the MAPI mail message.
using System.Collections.Generic;

namespace Seagull.Framework.ActiveDirectory
{
    internal class ActiveDirCache
    {
        public static ActiveDirCache Instance { get; } = new ActiveDirCache();
        public bool UpdateEnabled { get; set; }
    }
}

namespace Seagull.Framework.MapiMail
{
    internal class MapiMessageHelper
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> Recipients { get; } = new List<string>();
        public List<string> Files { get; } = new List<string>();
    }
}
