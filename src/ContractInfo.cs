/*
 * Persistent XPO business object with no fields of its own; it binds to a session and adds nothing
 * to base initialization.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace TradingWebApp.Module.BusinessObjects
{
    [DefaultClassOptions]
    public class ContractInfo : BaseObject
    {
        public ContractInfo(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
