// Stand-in for Mindscape.Raygun4Net.Messages.RaygunIdentifierMessage: who the user of a crash report is.
namespace Mindscape.Raygun4Net.Messages
{
    public class RaygunIdentifierMessage
    {
        public RaygunIdentifierMessage(string user)
        {
            Identifier = user;
        }

        /// <summary>
        /// Read-only in this stub, unlike Raygun4Net, whose Identifier also has a setter.
        /// </summary>
        public string Identifier { get; }

        public bool IsAnonymous { get; set; }

        public string FullName { get; set; }
    }
}
