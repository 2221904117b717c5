/*
 * Persistent contract with title, name, number, registration date, cost, a final-confirmation flag
 * and a type. It owns collections of change requests and attachments through named XPO
 * associations. When a new contract is created, it copies the signature image of the logged-in
 * user from the matching Users record into Sign1. A change reported under the name "View" closes
 * the active Windows Forms window.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using System.Windows.Forms;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo.Metadata;
using DevExpress.Data.Filtering;

namespace TradingWebApp.Module.BusinessObjects
{
    [DefaultClassOptions]
    [XafDisplayName("قرارداد ها")]
    public class Contract : BaseObject
    {
        public Contract(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // This runs only when a contract is first created, not when one is loaded. It needs a
            // current user that is a PermissionPolicyUser: a null user or another type makes this
            // line or the next throw.
            var currentUser = (PermissionPolicyUser)SecuritySystem.CurrentUser;
            // The user is matched by UserName through a parameterized criterion. FindObject
            // returns the first match, or null when no Users record has that name.
            Users userInfo = Session.FindObject<Users>(CriteriaOperator.Parse("UserName=?", currentUser.UserName));
            // When no matching Users record exists, Sign1 stays empty rather than failing
            // creation.
            if (userInfo != null)
            {
                this.Sign1 = userInfo.Sign;
            }
        }
        string title;
        [XafDisplayName("عنوان")]
        public string Title
        {
            get => title;
            set => SetPropertyValue("Title", ref title, value);
        }
        string contractname;
        [XafDisplayName("نام قرارداد")]
        public string ContractName
        {
            get => contractname;
            set => SetPropertyValue("ContractName", ref contractname, value);
        }
        int contractno;
        [XafDisplayName("شماره قرارداد")]
        public int ContractNo
        {
            get => contractno;
            set => SetPropertyValue("ContractNo", ref contractno, value);
        }
        private DateTime contractdateregistration;
        [XafDisplayName("تاریخ ثبت قرارداد")]
        [Size(100)]
        public DateTime ContractDateRegistration
        {
            get => contractdateregistration;
            set => SetPropertyValue("ContractDateRegistration", ref contractdateregistration, value);
        }
        int contractcost;
        [XafDisplayName("مبلغ قرارداد")]
        public int ContractCost
        {
            get => contractcost;
            set => SetPropertyValue("ContractCost", ref contractcost, value);
        }
        bool contractconfirmation;
        /// <summary>
        /// ImmediatePostData makes the editor post the checkbox value as soon as it changes, so
        /// dependent view logic sees the new confirmation state without leaving the field.
        /// </summary>
        [ImmediatePostData]
        [XafDisplayName("تأييد نهایی")]
        public bool ContractConfirmation
        {
            get { return contractconfirmation; }
            set
            {
                SetPropertyValue("ContractConfirmation", ref contractconfirmation, value);
            }
        }
        ContractType contracttype;
        [XafDisplayName("انواع قرارداد")]
        [Association("Contract.ContractType")]
        public ContractType ContractTypes
        {
            get => contracttype;
            set => SetPropertyValue<ContractType>(nameof(ContractTypes), ref contracttype, value);
        }
        /// <summary>
        /// This is the owning side of the "Contract.ChangeContract" association. Items added here
        /// get their Contracts reference set to this contract.
        /// </summary>
        [Association("Contract.ChangeContract")]
        public XPCollection<ChangeContract> ChangeContract
        {
            get { return GetCollection<ChangeContract>("ChangeContract"); }
        }
        /// <summary>
        /// Sign1 holds the signature image as an unlimited-size, delay-loaded blob. It is filled
        /// automatically on creation and can still be edited in the picture editor.
        /// </summary>
        [ImageEditor(ListViewImageEditorCustomHeight = 40, ListViewImageEditorMode = ImageEditorMode.PictureEdit, DetailViewImageEditorMode = ImageEditorMode.PictureEdit)]
        [Delayed]
        [Size(-1)]
        [XafDisplayName("امضاء کاربر")]
        public byte[] Sign1
        {
            get => GetDelayedPropertyValue<byte[]>("Sign1");
            set => SetDelayedPropertyValue<byte[]>("Sign1", value);
        }

        /// <summary>
        /// This owns the attachments whose Contracts reference points to this contract, paired by
        /// the name "Attachment.Contract".
        /// </summary>
        [Association("Attachment.Contract"), XafDisplayName("ضمائم")]
        public XPCollection<Attachment> Attachments
        {
            get { return GetCollection<Attachment>("Attachments"); }
        }

        protected override void OnSaving()
        {
            base.OnSaving();
        }
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // A change raised under the name "View" closes the Windows Forms window that currently
            // has focus. The null check avoids an exception when no form is active.
            if (propertyName == "View")
            {
                if (Form.ActiveForm != null)
                {
                    Form.ActiveForm.Close();
                }
            }
            if (propertyName == "ContractConfirmation" && ContractConfirmation)
            {
            }

        }
        protected override void TriggerObjectChanged(ObjectChangeEventArgs args)
        {
            base.TriggerObjectChanged(args);
        }

    }
}
