using System.IO;
using System.Windows.Forms;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Opens a topic of the application's help file, which is the running program's path with the
    /// extension .chm. Under Mono Help.ShowHelp does nothing, as no help viewer is there.
    /// </summary>
    public static class PelmeviaHelp
    {
        public static void ShowHelpTopic(int nTopicID)
        {
            string strHelpFile = Path.ChangeExtension(Application.ExecutablePath, ".chm");
            Help.ShowHelp(null, strHelpFile, HelpNavigator.TopicId, nTopicID.ToString());
        }
    }
}
