// Stand-in for DevExpress XAF/XPO, which no registry here serves: the session that holds the
// objects in memory, the association collection, criteria of the form "Property=?", the logged-on
// user, and the attributes that src/ puts on its classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl;

namespace DevExpress.Xpo
{
    /// <summary>
    /// In this stub the session keeps only the objects constructed on it, in memory and with no
    /// data store. FindObject returns the first one that matches, in creation order. XPO's session
    /// instead queries its data layer.
    /// </summary>
    public class Session
    {
        readonly List<object> objects = new List<object>();
        internal void Register(object theObject) => objects.Add(theObject);
        public T FindObject<T>(CriteriaOperator criteria)
        {
            return objects.OfType<T>().FirstOrDefault(o => criteria.Fit(o));
        }
    }

    interface IAssociationList
    {
        void Add(BaseObject item);
        void Remove(BaseObject item);
    }

    // Adding an item sets the item's reference to the owner; removing it clears that reference.
    public class XPCollection<T> : IEnumerable<T>, IAssociationList where T : BaseObject
    {
        readonly List<T> items = new List<T>();
        readonly BaseObject owner;
        readonly PropertyInfo reference;
        internal XPCollection(BaseObject owner, PropertyInfo reference)
        {
            this.owner = owner;
            this.reference = reference;
        }
        public int Count => items.Count;
        public void Add(T item)
        {
            if (items.Contains(item)) return;
            items.Add(item);
            reference.SetValue(item, owner);
        }
        public bool Remove(T item)
        {
            if (!items.Remove(item)) return false;
            if (reference.GetValue(item) == owner) reference.SetValue(item, null);
            return true;
        }
        void IAssociationList.Add(BaseObject item) => Add((T)item);
        void IAssociationList.Remove(BaseObject item) => Remove((T)item);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }
        public string Name { get; }
    }
    public class DelayedAttribute : Attribute { }
    public class SizeAttribute : Attribute
    {
        /// <summary>
        /// The size argument is dropped in this stub, whereas XPO's SizeAttribute keeps it in its
        /// Size property.
        /// </summary>
        public SizeAttribute(int size) { }
    }
    public class ObjectChangeEventArgs : EventArgs
    {
        public ObjectChangeEventArgs(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }
}

namespace DevExpress.Data.Filtering
{
    public class CriteriaOperator
    {
        readonly string property;
        readonly object value;
        CriteriaOperator(string property, object value)
        {
            this.property = property;
            this.value = value;
        }
        /// <summary>
        /// Only "Property=?" with exactly one parameter is parsed here, and anything else throws.
        /// XPO's Parse accepts its full criteria language with any number of parameters.
        /// </summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            string[] sides = criteria.Split('=');
            if (sides.Length != 2 || sides[1].Trim() != "?" || parameters.Length != 1)
                throw new NotSupportedException("Only \"Property=?\" with one parameter is supported: " + criteria);
            return new CriteriaOperator(sides[0].Trim(), parameters[0]);
        }
        internal bool Fit(object theObject)
        {
            return Equals(theObject.GetType().GetProperty(property)?.GetValue(theObject), value);
        }
    }
}

namespace DevExpress.ExpressApp
{
    // Set by whatever hosts the module; sign-in itself is not rebuilt.
    public static class SecuritySystem
    {
        public static object CurrentUser { get; set; }
    }
}

namespace DevExpress.ExpressApp.DC
{
    public class XafDisplayNameAttribute : Attribute
    {
        /// <summary>
        /// The display name is dropped in this stub, whereas XAF's attribute exposes it as
        /// DisplayName.
        /// </summary>
        public XafDisplayNameAttribute(string displayName) { }
    }
}

namespace DevExpress.Persistent.Base
{
    public class DefaultClassOptionsAttribute : Attribute { }
    public class ImmediatePostDataAttribute : Attribute { }
    public enum ImageEditorMode { PictureEdit }
    public class ImageEditorAttribute : Attribute
    {
        public int ListViewImageEditorCustomHeight { get; set; }
        public ImageEditorMode ListViewImageEditorMode { get; set; }
        public ImageEditorMode DetailViewImageEditorMode { get; set; }
    }
}

// src/ imports these namespaces but uses nothing in them; a type makes each one exist.
namespace DevExpress.Persistent.Validation { class Marker { } }
namespace DevExpress.ExpressApp.Editors { class Marker { } }
namespace DevExpress.ExpressApp.ConditionalAppearance { class Marker { } }
namespace DevExpress.Xpo.Metadata { class Marker { } }
