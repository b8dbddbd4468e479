/*
 * Pairs a map Location with a Layer holding its graphics and offers an attribute hook.
 * GetAttributes returns null and AddAttribute does nothing here, so subclasses override them to
 * hold attributes. UpdatedProperty raises PropertyChanged with the given name only when a handler
 * is subscribed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;

namespace PernEdit.world
{
    public class Item: INotifyPropertyChanged
    {
        private Point m_location;
        public Point Location 
        {
            get {return m_location;}
            set {m_location = value;
            }
        }

        private Layer m_graphics;
        public Layer Graphics 
        { 
            get {return m_graphics;} 
            set{m_graphics = value;} 
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must check before iterating.
        /// </summary>
        public virtual List<CustomAttribute> GetAttributes()
        {
            return null;
        }

        public virtual void AddAttribute(CustomAttribute attribute)
        {

        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void UpdatedProperty(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
