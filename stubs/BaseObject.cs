// Stand-in for DevExpress XAF/XPO, which no registry here serves: the persistent base object with
// XPO's property and association handling, kept in memory (nothing in src/ saves or loads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;

namespace DevExpress.Persistent.BaseImpl
{
    public class BaseObject
    {
        readonly Dictionary<string, object> delayed = new Dictionary<string, object>();
        readonly Dictionary<string, object> collections = new Dictionary<string, object>();

        public BaseObject(Session session)
        {
            Session = session;
            session.Register(this);
            AfterConstruction();
        }
        public Session Session { get; }
        public virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            TriggerObjectChanged(new ObjectChangeEventArgs(propertyName));
        }
        protected virtual void TriggerObjectChanged(ObjectChangeEventArgs args) { }

        // Stores the value and announces a real change under the property's own name. A reference
        // with an [Association] leaves its old owner's collection and joins the new owner's.
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            PropertyInfo property = GetType().GetProperty(propertyName)
                ?? throw new ArgumentException(GetType().Name + " has no property " + propertyName, nameof(propertyName));
            T oldValue = propertyValueHolder;
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return false;
            propertyValueHolder = newValue;
            string association = property.GetCustomAttribute<AssociationAttribute>()?.Name;
            if (association != null)
            {
                PropertyInfo list = Partner(property.PropertyType, association, true);
                if (oldValue != null) ((IAssociationList)list.GetValue(oldValue)).Remove(this);
                if (newValue != null) ((IAssociationList)list.GetValue(newValue)).Add(this);
            }
            OnChanged(propertyName, oldValue, newValue);
            return true;
        }

        // Only a member marked [Delayed] is kept as a delayed property; any other is refused.
        protected T GetDelayedPropertyValue<T>(string propertyName)
        {
            if (GetType().GetProperty(propertyName)?.GetCustomAttribute<DelayedAttribute>() == null)
                throw new InvalidOperationException(GetType().Name + "." + propertyName + " is not a [Delayed] member");
            return delayed.TryGetValue(propertyName, out object value) ? (T)value : default(T);
        }
        protected void SetDelayedPropertyValue<T>(string propertyName, T value)
        {
            object oldValue = GetDelayedPropertyValue<object>(propertyName);
            delayed[propertyName] = value;
            if (!Equals(oldValue, value)) OnChanged(propertyName, oldValue, value);
        }

        // The collection side of an [Association]: its items' reference of the same name points here.
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : BaseObject
        {
            if (!collections.TryGetValue(propertyName, out object collection))
            {
                string association = GetType().GetProperty(propertyName).GetCustomAttribute<AssociationAttribute>().Name;
                collections[propertyName] = collection = new XPCollection<T>(this, Partner(typeof(T), association, false));
            }
            return (XPCollection<T>)collection;
        }

        static PropertyInfo Partner(Type type, string association, bool collection)
        {
            return type.GetProperties().Single(p => p.GetCustomAttribute<AssociationAttribute>()?.Name == association
                && typeof(IAssociationList).IsAssignableFrom(p.PropertyType) == collection);
        }
    }
}

namespace DevExpress.Persistent.BaseImpl.PermissionPolicy
{
    public class PermissionPolicyUser : BaseObject
    {
        public PermissionPolicyUser(Session session) : base(session) { }
        string userName;
        public string UserName
        {
            get => userName;
            set => SetPropertyValue("UserName", ref userName, value);
        }
    }
}
