/*
 * Users is a persistent record that pairs a user name with a signature image. UserName goes
 * through SetPropertyValue, so each real change is announced under that property's name. Sign is a
 * delayed member that is read and written through the base object's delayed store instead of a
 * backing field.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace TradingWebApp.Module.BusinessObjects
{
    /// <summary>
    /// The user's stored signature. Contract.AfterConstruction finds it by UserName and copies Sign
    /// into Sign1.
    /// </summary>
    [DefaultClassOptions]
    [XafDisplayName("کاربران")]
    public class Users : BaseObject
    {
        public Users(Session session) : base(session) { }
        string username;
        [XafDisplayName("نام کاربری")]
        public string UserName
        {
            get => username;
            // The string passed here must match the property's own name, because the change is
            // looked up and announced under that name.
            set => SetPropertyValue("UserName", ref username, value);
        }
        [ImageEditor(ListViewImageEditorCustomHeight = 40, ListViewImageEditorMode = ImageEditorMode.PictureEdit, DetailViewImageEditorMode = ImageEditorMode.PictureEdit)]
        [Delayed]
        [Size(-1)]
        [XafDisplayName("امضاء کاربر")]
        public byte[] Sign
        {
            // The getter and the setter must both use the key "Sign", or a stored signature would
            // never be read back.
            get => GetDelayedPropertyValue<byte[]>("Sign");
            set => SetDelayedPropertyValue<byte[]>("Sign", value);
        }
    }
}
