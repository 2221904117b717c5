/*
 * Persistent lookup of contract types, each with a name and the set of contracts assigned to it.
 * The collection is the "many" side of the "Contract.ContractType" association, whose single-value
 * end is Contract.ContractTypes.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;


namespace TradingWebApp.Module.BusinessObjects
{
    [DefaultClassOptions]
    [XafDisplayName("نوع قرارداد")]
    public class ContractType : BaseObject
    {
        public ContractType(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        string contracttypename;
        public string ContractTypeName
        {
            get => contracttypename;
            set => SetPropertyValue("ContractTypeName", ref contracttypename, value);
        }
        /// <summary>
        /// The collection is built on first access from the contracts whose ContractTypes reference
        /// points here, so assigning a type on a contract is reflected in this list.
        /// </summary>
        [Association("Contract.ContractType")]
        public XPCollection<Contract> Contracts
        {
            get { return GetCollection<Contract>("Contracts"); }
        }
    }
}
