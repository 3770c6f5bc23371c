// Stand-in for the maker's screen framework Fensanix.Foundation.SboGui.Controls: the items of a form on
// WinForms controls, with the events the screens handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fensanix.Foundation.SboGui.Controls.ComboBox;
using Fensanix.Foundation.SboGui.Data;

namespace Fensanix.Foundation.SboGui.Controls
{
	public class SboButtonEventArgs : EventArgs
	{
		public bool BeforeAction { get; set; } = true;
		public bool Cancel { get; set; }
	}

	public class SboChooseFromListEventArgs : EventArgs
	{
		public bool BeforeAction { get; set; }
		public string SelectedCodeValue { get; set; }
		public string SelectedNameValue { get; set; }
	}

	/// <summary>
	/// An item of a form on its WinForms control.
	/// </summary>
	public abstract class SboControl
	{
		private bool m_visible = true;

		public SboForm Form { get; private set; }
		public string UniqueID { get; private set; }
		public Control Control { get; private set; }
		public string LinkTo { get; set; }
		public bool AffectsFormMode { get; set; } = true;
		public string LocalizationKey { get; set; }

		internal void Attach(SboForm form, string uniqueID)
		{
			Form = form;
			UniqueID = uniqueID;
			Control = CreateControl();
			Control.Name = uniqueID;
		}

		protected abstract Control CreateControl();

		public int Left { get { return Control.Left; } set { Control.Left = value; } }
		public int Top { get { return Control.Top; } set { Control.Top = value; } }
		public int Width { get { return Control.Width; } set { Control.Width = value; } }
		public int Height { get { return Control.Height; } set { Control.Height = value; } }
		public Point Location { get { return Control.Location; } set { Control.Location = value; } }
		public Size Size { get { return Control.Size; } set { Control.Size = value; } }
		public bool Enabled { get { return Control.Enabled; } set { Control.Enabled = value; } }

		/// <summary>
		/// Kept apart from the WinForms value, which is false while the form is not shown.
		/// </summary>
		public bool Visible { get { return m_visible; } set { m_visible = value; Control.Visible = value; } }

		public virtual string Caption { get { return Control.Text; } set { Control.Text = value; } }

		protected void RaiseChanged()
		{
			Form.RaiseItemEvent(this, new ItemEventArgs { ItemChanged = true });
		}
	}

	public class SboButton : SboControl
	{
		public event EventHandler<SboButtonEventArgs> Click;

		/// <summary>
		/// Buttons 1 and 2 get the client's captions: the form mode's and Cancel.
		/// </summary>
		protected override Control CreateControl()
		{
			var button = new CaptionButton { Text = UniqueID == "1" ? Form.OkCaption : UniqueID == "2" ? "Cancel" : "" };
			button.Click += (s, e) => PerformClick();
			return button;
		}

		/// <summary>
		/// Draws its caption itself, within the size the form gives: Mono's button draws none below about 22 pixels.
		/// </summary>
		private class CaptionButton : Button
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				ControlPaint.DrawButton(e.Graphics, ClientRectangle, Capture ? ButtonState.Pushed : Enabled ? ButtonState.Normal : ButtonState.Inactive);
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		/// <summary>
		/// Raises Click; unless a handler cancels or fails, button 1 closes a form in OK mode and button 2 closes the form.
		/// </summary>
		public void PerformClick()
		{
			var e = new SboButtonEventArgs();
			if (Form.Parent.RunHandler(() => Click?.Invoke(this, e)) && !e.Cancel && (UniqueID == "2" || UniqueID == "1" && Form.FormMode == SboFormMode.fm_OK_MODE))
			{
				Form.Close();
			}
		}
	}

	public class SboStaticText : SboControl
	{
		protected override Control CreateControl() { return new Label(); }
	}

	public class SboLinkedButton : SboControl
	{
		public SboBusinessObjectType LinkedBusinessObject { get; set; }

		protected override Control CreateControl() { return new Button { Text = "→" }; }
	}

	/// <summary>
	/// A text box; Validate is raised before (and, when it succeeds, after) a changed value is left.
	/// </summary>
	public class SboEditText : SboControl
	{
		private bool m_setting;
		private bool m_changed;
		private SboUserDataSource m_dataSource;
		private SboChooseFromList m_chooseFromList;

		public event EventHandler<ItemEventArgs> Validate;
		public event EventHandler<SboChooseFromListEventArgs> ChooseFromList;

		protected override Control CreateControl()
		{
			var box = CreateTextBox();
			box.TextChanged += (s, e) =>
			{
				if (!m_setting)
				{
					m_changed = true;
					if (m_dataSource != null)
					{
						m_dataSource.Value = box.Text;
					}
					RaiseChanged();
				}
			};
			box.Validating += (s, e) => e.Cancel = !RaiseValidate();
			box.PreviewKeyDown += (s, e) => e.IsInputKey = e.KeyCode == Keys.Tab && m_chooseFromList != null;
			box.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Tab && m_chooseFromList != null)
				{
					var code = m_chooseFromList.Show(Form, box.Text);
					if (code != null)
					{
						SelectFromChooseFromList(code.Item1, code.Item2);
					}
				}
			};
			return box;
		}

		/// <summary>
		/// Without a border, so that Mono keeps a one-line box within the height the form gives.
		/// </summary>
		protected virtual TextBox CreateTextBox() { return new TextBox { BorderStyle = BorderStyle.None }; }

		public string Value
		{
			get { return Control.Text; }
			set
			{
				m_setting = true;
				Control.Text = value ?? "";
				m_setting = false;
			}
		}

		/// <summary>
		/// Runs the validation of a value the user changed; false when a handler refused it.
		/// </summary>
		public bool RaiseValidate()
		{
			if (!m_changed)
			{
				return true;
			}
			var e = new ItemEventArgs { BeforeAction = true, ItemChanged = true };
			Validate?.Invoke(this, e);
			if (e.ActionSucces)
			{
				m_changed = false;
				Validate?.Invoke(this, new ItemEventArgs { BeforeAction = false, ItemChanged = true });
			}
			return e.ActionSucces;
		}

		public void BindToUserDataSource(string dataSourceID)
		{
			m_dataSource = Form.UserDataSources[dataSourceID];
			m_dataSource.Bind(v => Value = v);
		}

		public void SetChooseFromList(string chooseFromListID, string alias)
		{
			m_chooseFromList = Form.ChooseFromLists[chooseFromListID];
		}

		/// <summary>
		/// The user picked a record in the choose-from list: raises ChooseFromList before and after.
		/// </summary>
		public void SelectFromChooseFromList(string code, string name)
		{
			ChooseFromList?.Invoke(this, new SboChooseFromListEventArgs { BeforeAction = true, SelectedCodeValue = code, SelectedNameValue = name });
			ChooseFromList?.Invoke(this, new SboChooseFromListEventArgs { BeforeAction = false, SelectedCodeValue = code, SelectedNameValue = name });
		}
	}

	public class SboMultiLineEditText : SboEditText
	{
		protected override TextBox CreateTextBox() { return new TextBox { Multiline = true }; }
	}

	public class SboCheckBox : SboControl
	{
		private bool m_setting;
		private SboUserDataSource m_dataSource;

		protected override Control CreateControl()
		{
			var box = new System.Windows.Forms.CheckBox();
			box.CheckedChanged += (s, e) =>
			{
				m_dataSource?.Set(box.Checked ? "Y" : "N");
				if (!m_setting)
				{
					RaiseChanged();
				}
			};
			return box;
		}

		public bool Checked
		{
			get { return ((System.Windows.Forms.CheckBox)Control).Checked; }
			set
			{
				m_setting = true;
				((System.Windows.Forms.CheckBox)Control).Checked = value;
				m_setting = false;
			}
		}

		public void BindToDataSource(string table, string alias)
		{
			m_dataSource = Form.UserDataSources[alias];
			m_dataSource.Bind(v => Checked = v == "Y");
		}
	}

	public class SboComboBox : SboControl
	{
		public SboValidValues ValidValues { get; } = new SboValidValues();
		public bool DisplayValidValueDescription { get; set; }

		protected override Control CreateControl()
		{
			var box = new System.Windows.Forms.ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			box.SelectedIndexChanged += (s, e) => RaiseChanged();
			return box;
		}

		private System.Windows.Forms.ComboBox Box { get { return (System.Windows.Forms.ComboBox)Control; } }

		public void Clear()
		{
			ValidValues.Clear();
			Box.Items.Clear();
		}

		public void SetSelection(string value)
		{
			Box.Items.Clear();
			Box.Items.AddRange(ValidValues.Select(v => (object)(DisplayValidValueDescription ? v.Description : v.Value)).ToArray());
			Box.SelectedIndex = ValidValues.FindIndex(v => v.Value == value);
		}

		/// <summary>
		/// The selected valid value, or null.
		/// </summary>
		public SboValidValue Selected
		{
			get
			{
				if (Box.Items.Count != ValidValues.Count)
				{
					SetSelection(null);
				}
				return Box.SelectedIndex < 0 ? null : ValidValues[Box.SelectedIndex];
			}
		}

		public string SelectedValue { get { return Selected?.Value ?? ""; } }
	}
}

namespace Fensanix.Foundation.SboGui.Controls.ComboBox
{
	public class SboValidValue
	{
		public string Value { get; set; }
		public string Description { get; set; }
	}

	public class SboValidValues : List<SboValidValue>
	{
		public void AddLocalizedDescription(string value, string key, ScreenLocalizer localizer, string defaultText)
		{
			Add(new SboValidValue { Value = value, Description = localizer.Localize(key, defaultText) });
		}
	}
}
