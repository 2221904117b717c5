/*
 * Persistent XPO business object with no fields of its own; it binds to a session through its
 * constructor and adds nothing to base initialization.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace TradingWebApp.Module.BusinessObjects
{
    [DefaultClassOptions]
    public class AccountInfo : BaseObject
    {
        public AccountInfo(Session session) :base (session){}
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
