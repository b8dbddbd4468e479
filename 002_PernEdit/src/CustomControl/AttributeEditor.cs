/*
 * Shows custom attributes as one AttributeEditorLine each, docked to the top of a scrolling panel.
 * Assigning Attributes adds a line for every item in the list. The New button adds a line for the
 * attribute in the entry row and lists it in Attributes, but only when that attribute has a name;
 * the row then starts on a new attribute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
    public partial class AttributeEditor : UserControl
    {
        private List<CustomAttribute> m_attributes;
        public List<CustomAttribute> Attributes
        {
            get { return m_attributes; }
            set
            {
                // A null list is stored as it is and adds no lines.
                m_attributes = value;
                if (m_attributes != null)
                {

                    foreach (CustomAttribute ca in value)
                    {
                        AttributeEditorLine editorLine = new AttributeEditorLine(ca);
                        editorLine.Dock = DockStyle.Top;
                        m_controlPanel.Controls.Add(editorLine);
                    }
                }
            }
        }

        public AttributeEditor()
        {
            InitializeComponent();
            // Starts with an empty list until a caller assigns Attributes; assigning null replaces
            // it.
            m_attributes = new List<CustomAttribute>();
        }

        private void m_newButton_Click(object sender, EventArgs e)
        {
            // A null or empty name shows a message, and no line is added.
            if (string.IsNullOrEmpty(m_newAttributeLine.Attribute.Name) == true)
            {
                MessageBox.Show("Attribute must have a name");
                return;
            }
            AttributeEditorLine editorLine = new AttributeEditorLine(m_newAttributeLine.Attribute);
            editorLine.Dock = DockStyle.Top;
            m_controlPanel.Controls.Add(editorLine);
            m_attributes.Add(m_newAttributeLine.Attribute);
            m_newAttributeLine.Attribute = new CustomAttribute();
        }
    }
}
