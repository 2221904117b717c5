/*
 * Persistent change request against a contract, recording a request number and a user name,
 * pointing at one Contract and owning a collection of attachments. Both relations are XPO
 * associations matched by name with Contract.ChangeContract and Attachment.ChangeContracts. Change
 * notifications are forwarded to the base class, which tracks them for saving.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp.Editors;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.ConditionalAppearance;


namespace TradingWebApp.Module.BusinessObjects
{
    [DefaultClassOptions]
    public class ChangeContract : BaseObject
    {
        Session session;
        public ChangeContract(Session session) : base(session){ }
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (propertyName == "contract")
            {
               
            }
            if (propertyName == "Contracts")
            {
            }

        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        private int requestno;
        public int RequestNo
        {
                get => requestno;
                set => SetPropertyValue("RequestNo", ref requestno, value);
        }
        private Contract contract;
        /// <summary>
        /// The association name "Contract.ChangeContract" pairs this reference with the collection
        /// of the same association on Contract, making a contract own many change requests.
        /// </summary>
        [Association("Contract.ChangeContract")]
        public Contract Contracts
        {
            get => contract;
            set => SetPropertyValue<Contract>(nameof(Contracts), ref contract, value);
        }
        private string username;
        public string UserName
        {
                get => username;
                set => SetPropertyValue("UserName", ref username, value);
        }
        /// <summary>
        /// The collection is created on first access and filled with the attachments whose
        /// ChangeContracts reference points here. The string passed to GetCollection must match the
        /// property name.
        /// </summary>
        [Association("Attachment.ChangeContract")]
        public XPCollection<Attachment> Attachments
        {
            get { return GetCollection<Attachment>("Attachments"); }
        }


    }
}
