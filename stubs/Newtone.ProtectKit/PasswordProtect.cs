// Stand-in for the Newtone ProtectKit password-protection component that sits on the main form: a plain component
// with no members of its own. It checks nothing and passes no check.
using System.ComponentModel;

namespace Newtone.ProtectKit.Win
{
    public class PasswordProtect : Component
    {
        public PasswordProtect(IContainer container)
        {
            container.Add(this);
        }
    }
}
