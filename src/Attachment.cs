/*
 * Persistent attachment record holding a stored image, a title and an active flag, which can be
 * linked to one Contract and one ChangeContract. Both links are XPO associations, so each pairs by
 * association name with an Attachments collection on the other class. The image is loaded
 * separately from the rest of the row.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
namespace TradingWebApp.Module.BusinessObjects
{
    [DefaultClassOptions]
    [XafDisplayName("ضمائم")]
    public class Attachment : BaseObject
    {
        public Attachment(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Size(-1) gives the image column unlimited length, and Delayed keeps the bytes out of the
        /// initial load. They are fetched on first read through GetDelayedPropertyValue, whose name
        /// string must match the property name.
        /// </summary>
        [ImageEditor(ListViewImageEditorCustomHeight = 40, ListViewImageEditorMode = ImageEditorMode.PictureEdit, DetailViewImageEditorMode = ImageEditorMode.PictureEdit)]
        [Delayed]
        [Size(-1)]
        [XafDisplayName("تصویر قرارداد")]
        public byte[] Picture
        {
            get { return GetDelayedPropertyValue<byte[]>("Picture"); }
            set { SetDelayedPropertyValue<byte[]>("Picture", value); }
        }
        string title;
        string description;

        [XafDisplayName("عنوان")]
        [Size(250)]
        public virtual string Title
        {
            get => title;
            // SetPropertyValue stores the value and raises change notification, which marks the
            // object modified so the next commit saves it.
            set => SetPropertyValue("Title", ref title, value);
        }
        private bool isActive;
        [XafDisplayName("فعال")]
        public bool IsActive
        {
            get => isActive;
            set => SetPropertyValue("IsActive", ref isActive, value);
        }
        private ChangeContract changecontract;
        /// <summary>
        /// The association name must match the one on ChangeContract.Attachments, so XPO treats
        /// this reference and that collection as the two ends of one many-to-one link.
        /// </summary>
        [Association("Attachment.ChangeContract"), XafDisplayName("تغییر قرارداد")]
        public ChangeContract ChangeContracts
        {
            get => changecontract;
            set => SetPropertyValue<ChangeContract>(nameof(ChangeContracts), ref changecontract, value);
        }
        private Contract contract;
        /// <summary>
        /// This pairs with Contract.Attachments through the name "Attachment.Contract"; a null
        /// reference leaves the attachment unlinked to any contract.
        /// </summary>
        [Association("Attachment.Contract"), XafDisplayName("قرارداد ها")]
        public Contract Contracts
        {
            get => contract;
            set => SetPropertyValue<Contract>(nameof(Contracts), ref contract, value);
        }
    }
}
