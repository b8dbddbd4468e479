/*
 * Edits one CustomAttribute through a type drop-down, a name box and a value box, writing each
 * edit straight into the attribute it holds. Setting Attribute fills the three controls, and their
 * change handlers then write the same values back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
	public partial class AttributeEditorLine : UserControl
	{
		public CustomAttribute Attribute	//represents current attribute
		{
			get
			{
				return m_attribute;
			}
			set
			{
				// A null value clears the controls but keeps the previous attribute, so later
				// edits still go into it.
				if (value != null)
				{
					m_attribute = value;
					m_typeDropDown.SelectedItem = value.TypeString;
					m_nameTextBox.Text = value.Name;
					m_valueTextBox.Text = value.Value;
				}
				else
				{
					m_typeDropDown.SelectedItem = "String";
					m_nameTextBox.Text = "";
					m_valueTextBox.Text = "";
				}
			}
		}
		private CustomAttribute m_attribute = new CustomAttribute();

		public AttributeEditorLine(CustomAttribute attribute)
		{
			InitializeComponent();
			m_typeDropDown.Items.AddRange(CustomAttribute.TypeStrings);
			Attribute = attribute;
		}

		public AttributeEditorLine()
		{
			InitializeComponent();
			m_typeDropDown.Items.AddRange(CustomAttribute.TypeStrings);
		}

		private void m_typeDropDown_SelectedIndexChanged(object sender, EventArgs e)
		{
			AttributeType t = m_attribute.Type;
			m_attribute.Type = CustomAttribute.TypeFromString(m_typeDropDown.SelectedItem.ToString());
			// The new type is refused if the current value is not valid for it. The old type comes
			// back, the value is kept and the drop-down is reset, which runs this handler again
			// with the old type.
			if (!m_attribute.IsValid)
			{
				m_attribute.Type = t;
				m_typeDropDown.SelectedItem = m_attribute.TypeString;
			}
		}

		private void m_nameTextBox_TextChanged(object sender, EventArgs e)
		{
			m_attribute.Name = m_nameTextBox.Text;
		}

		private void m_valueTextBox_TextChanged(object sender, EventArgs e)
		{
			// A typed value that does not fit the type is refused, and the box shows the value kept.
			string kept = m_attribute.Value;
			m_attribute.Value = m_valueTextBox.Text;
			if (!m_attribute.IsValid)
			{
				m_attribute.Value = kept;
				m_valueTextBox.Text = kept;
			}
		}
	}
}
