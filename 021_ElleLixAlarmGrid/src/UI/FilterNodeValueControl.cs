/*
 * Edits the value of one filter comparison node by showing the editor that matches the node's
 * column type and reading the value back as a string. BindData must run first: it hides every
 * editor, clears error icons, stores the compare node in m_CurrentNode and fills the chosen
 * editor. GetValue and ValidateValue both switch on that stored node's column type to pick which
 * editor to read. Duration values are split across a days box, a masked time box and a millisecond
 * box, and are joined with single spaces. Key-press and Validating handlers limit the integer
 * boxes to digits and keep focus in a box until its text passes the integer check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.Common.Constants;
using Util = ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI
{
   /// <summary>
   /// Control for holding value control and validate the input
   /// </summary>
   internal partial class FilterNodeValueControl : UserControl
   {
      /// <summary>
      /// Set only through CurrentNode. BindData puts the bound compare node here, or null for any
      /// other node, and null makes GetValue return an empty string and ValidateValue return false.
      /// </summary>
      private FilterCompareNode m_CurrentNode;

      /// <summary>
      /// The compare node whose value is edited
      /// </summary>
      public FilterCompareNode CurrentNode
      {
         get
         {
            return m_CurrentNode;
         }
         set
         {
            m_CurrentNode = value;
         }
      }

      public FilterNodeValueControl()
      {
         InitializeComponent();
      }

      #region Get Method

      /// <summary>
      /// Get the current filter value
      /// </summary>
      /// <returns></returns>
      public string GetValue()
      {
         if (m_CurrentNode == null)
         {
            return "";
         }

         string ret;
         // Each case reads the editor that BindData made visible for the same column type.
         switch (m_CurrentNode.NodeColumn.Type)
         {
            case ColumnType.AlarmState:
               // SelectedValue is the Description member of the chosen NameDesc, because the
               // designer sets ValueMember to Description. The localized Name shown in the list
               // therefore never reaches the returned value.
               return cmbACKState.SelectedValue.ToString();
            case ColumnType.Duration:
               {
                  // validate the duration
                  FilterNodeDurationValidation validate = new FilterNodeDurationValidation();
                  // Joins the boxes as days, time and milliseconds; for example 1, 02:03:04 and 5
                  // give "1 02:03:04 5". If the duration validator rejects the joined string, the
                  // zero duration below is returned instead of the typed text.
                  string value = txtDays.Text.Trim() + " " + txtTime.Text.Trim() + " " + txtMileSecond.Text.Trim();
                  if (validate.Validate(value))
                  {
                     return value;
                  }
                  else
                  {
                     return "000 00:00:00 000";
                  }
               }
            case ColumnType.Time:
               // The text follows the CustomFormat set in BindData, which is the current culture's
               // short date pattern plus its long time pattern, so the returned string depends on
               // the culture in use.
               return dtpDateTime.Text;
            case ColumnType.Range:
               ret = txtRange.Text;
               // Convert.ToInt32 normalizes the typed digits; for example "007" becomes "7", which
               // is also written back into the box. It throws FormatException for text that is not
               // an integer, including an empty box, and OverflowException beyond the Int32 range,
               // so ValidateValue must pass before this is called.
               ret = String.Format("{0}", Convert.ToInt32(ret));
               txtRange.Text = ret;
               return ret;
            case ColumnType.Numeric:
               ret = txtNumeric.Text;
               // Same normalization as the Range case. Here the integer check is done by
               // txtNumberic_Validating when the box loses focus, since ValidateValue accepts
               // Numeric without parsing.
               ret = String.Format("{0}", Convert.ToInt32(ret));
               txtNumeric.Text = ret;
               return ret;
            default:
               return txtValue.Text;
         }
      }

      #endregion

      #region Set Method

      /// <summary>
      /// Bind data to the filter node value control
      /// </summary>
      /// <param name="node"></param>
      public void BindData(FilterNode node, String value)
      {
         // Make all control invisibile
         this.txtValue.Visible = false;
         // txtValue is re-enabled because the null and non-compare branches below leave it
         // disabled. Without this, a later compare node bound to the default editor would show a
         // disabled box.
         this.txtValue.Enabled = true;
         this.txtDays.Visible = false;
         this.txtTime.Visible = false;
         this.txtMileSecond.Visible = false;
         this.txtNumeric.Visible = false;
         this.txtRange.Visible = false;
         this.cmbACKState.Visible = false;
         this.dtpDateTime.Visible = false;
         // Removes error icons left by ValidateValue or the Validating handlers for the previously
         // bound node.
         this.errorProvider1.Clear();

         if (node == null)
         {
            // If this node is root or operator node , the value control is disabled
            this.CurrentNode = null;
            this.txtValue.Visible = true;
            this.txtValue.Enabled = false;
            return;
         }

         // The check is on the exact runtime type, so a subclass of FilterCompareNode takes the
         // disabled branch below.
         if (node.GetType() == typeof(FilterCompareNode))
         {
            // This node is column node
            FilterCompareNode fNode = (FilterCompareNode)node;
            this.CurrentNode = fNode;

            // A blank value, including one of only spaces, falls back to the node's stored
            // NodeValue. Callers can therefore pass an empty string to show what the node already
            // holds.
            if (value.Trim() == "")
            {
               value = fNode.NodeValue.ToString();
            }

            switch (fNode.NodeColumn.Type)
            {
               case ColumnType.AlarmState:
                  //Bind the acknowledge state
                  List<EnumDescriptionAttribute.NameDesc> namedesclist = EnumDescriptionAttribute.GetEnumNameValues(AlarmState.ACK);
                  // Localizes each Name in place, while Description is left as is and remains the
                  // value GetValue reads back.
                  namedesclist = GetLocalizedList(namedesclist);
                  this.cmbACKState.DataSource = namedesclist;
                  Util.Util.BindComboNameDescValue(this.cmbACKState, value);
                  this.cmbACKState.Visible = true;
                  break;
               case ColumnType.Duration:
                  this.txtDays.Visible = true;
                  this.txtTime.Visible = true;
                  this.txtMileSecond.Visible = true;
                  // SetDurationValue resets the three boxes to zeros and overwrites them only from
                  // a valid duration string.
                  this.SetDurationValue(value);
                  break;
               case ColumnType.Time:
                  this.dtpDateTime.Visible = true;
                  this.dtpDateTime.CustomFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                  this.SetTimeValue(value);
                  break;
               case ColumnType.Range:
                  this.txtRange.Visible = true;
                  this.txtRange.Text = value;
                  break;
               case ColumnType.Numeric:
                  this.txtNumeric.Visible = true;
                  this.txtNumeric.Text = value;
                  break;
               default:
                  this.txtValue.Visible = true;
                  this.txtValue.Text = value;
                  break;
            }
         }
         else
         {
            // This node is the other, action determing it
            this.CurrentNode = null;
            this.txtValue.Visible = true;
            this.txtValue.Enabled = false;
         }
      }

      /// <summary>
      /// Set the duration value
      /// </summary>
      /// <param name="value"></param>
      private void SetDurationValue(string value)
      {
         // Zero defaults are written first, so a blank or invalid value leaves the boxes at 000,
         // 00:00:00 and 000, matching the fallback GetValue returns.
         this.txtDays.Text = "000";
         this.txtTime.Text = "00:00:00";
         this.txtMileSecond.Text = "000";
         if (value.Trim() != "" && this.ValidateDuration(value))
         {
            // Splits on each single whitespace character; for example "001 02:03:04 005" gives
            // 001, 02:03:04 and 005. The length checks let a value with fewer parts keep the zero
            // defaults for the missing boxes.
            string[] timearray = Regex.Split(value, @"\s");
            if (timearray.Length > 0)
            {
               this.txtDays.Text = timearray[0];
            }
            if (timearray.Length > 1)
            {
               this.txtTime.Text = timearray[1];
            }
            if (timearray.Length > 2)
            {
               this.txtMileSecond.Text = timearray[2];
            }
         }
      }


      /// <summary>
      /// Set the time value, if the value is invalidate, set the value to now.
      /// </summary>
      /// <param name="value"></param>
      private void SetTimeValue(string value)
      {
         FilterNodeTimeValidation timeval = new FilterNodeTimeValidation();
         if (value.Trim() != "" && timeval.Validate(value))
         {
            // Convert.ToDateTime parses using the current culture's date and time formats.
            this.dtpDateTime.Value = Convert.ToDateTime(value);
         }
         else
         {
            this.dtpDateTime.Value = DateUtil.GetLocalCurrentTime();
         }
      }
      #endregion


      #region Validating

      /// <summary>
      /// Validate the current value
      /// </summary>
      /// <returns></returns>
      public bool ValidateValue()
      {
         if (m_CurrentNode == null)
         {
            return false;
         }
         bool result = false;

         switch (m_CurrentNode.NodeColumn.Type)
         {
            case ColumnType.AlarmState:
               result = true;
               break;
            case ColumnType.Duration:
               // validate the duration
               string value = txtDays.Text.Trim() + " " + txtTime.Text.Trim() + " " + txtMileSecond.Text.Trim();

               if (this.ValidateDuration(value))
               {
                  result = true;
               }
               else
               {
                  // Clearing before SetError leaves a single error icon. It is placed on the
                  // millisecond box, even though the joined string from all three boxes is what
                  // failed.
                  this.errorProvider1.Clear();
                  this.errorProvider1.SetError(this.txtMileSecond, StringUtil.GetErrorMessage("Error_InvalidDuration"));
               }
               break;
            case ColumnType.Time:
               {
                  result = true;
               }
               break;
            case ColumnType.Range:
               {
                  int rangeValue;
                  // TryParse applies the same Int32 rules as Convert.ToInt32 in GetValue, so a
                  // true result means the Range branch of GetValue will not throw on the same
                  // text.
                  result = Int32.TryParse(txtRange.Text, out rangeValue);
                  if (!result)
                  {
                     this.errorProvider1.Clear();
                     this.errorProvider1.SetError(this.txtRange, StringUtil.GetErrorMessage("Error_InvalidInRange"));
                  }
               }
               break;
            case ColumnType.Numeric:
               {
                  result = true;
               }
               break;
            default:
               result = true;
               break;
         }

         // Any passing type clears all error icons, including ones set earlier by
         // txtNumberic_Validating.
         if (result)
         {
            this.errorProvider1.Clear();
         }
         return result;
      }



      /// <summary>
      /// Validate the duration
      /// </summary>
      /// <param name="value"></param>
      /// <returns></returns>
      private bool ValidateDuration(string value)
      {
         FilterNodeDurationValidation validate = new FilterNodeDurationValidation();
         return  validate.Validate(value);
      }



      /// <summary>
      /// Days validating
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void txtDays_Validating(object sender, CancelEventArgs e)
      {
         this.TextBoxValidatingInt(sender, e);
      }

      /// <summary>
      /// Days Key press
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void txtDays_KeyPress(object sender, KeyPressEventArgs e)
      {
         this.TextBoxKeyPressInt(sender, e);
      }

      /// <summary>
      /// Validte int value(buffered)
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TextBoxValidatingInt(object sender, CancelEventArgs e)
      {
         // The exact-type check means only plain TextBox senders are examined, and any other
         // sender falls through to Cancel = true. Cancelling keeps focus in the box, and unlike
         // txtNumberic_Validating no error icon is shown.
         if (sender.GetType() == typeof(TextBox))
         {
            TextBox txt = (TextBox)sender;
            if (StringUtil.IsInteger(txt.Text))
            {
               e.Cancel = false;
               return;
            }
         }
         e.Cancel = true;
      }


      /// <summary>
      /// Key press as int
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TextBoxKeyPressInt(object sender, KeyPressEventArgs e)
      {
         // Setting Handled drops the typed character, so only digits and backspace get through.
         // Char.IsDigit also accepts decimal digits from other scripts, and a minus sign is
         // rejected, so negative numbers cannot be typed.
         if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
         {
            e.Handled = true;
         }
      }

      /// <summary>
      /// Validate the number.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void txtNumberic_Validating(object sender, CancelEventArgs e)
      {
         if (sender.GetType() == typeof(TextBox))
         {
            TextBox txt = (TextBox)sender;
            // On non-integer text the error icon goes on txtNumeric itself, and focus is held
            // there until the text passes StringUtil.IsInteger.
            if (!StringUtil.IsInteger(txt.Text))
            {
               this.errorProvider1.Clear();
               this.errorProvider1.SetError(this.txtNumeric, StringUtil.GetErrorMessage("Error_InvalidInRange"));
               e.Cancel = true;
               return;
            }
         }
         e.Cancel = false;
      }


      private void txtNumberic_KeyPress(object sender, KeyPressEventArgs e)
      {
         this.TextBoxKeyPressInt(sender, e);
      }

      private void txtMileSecond_Validating(object sender, CancelEventArgs e)
      {
         this.TextBoxValidatingInt(sender, e);
      }

      private void txtMileSecond_KeyPress(object sender, KeyPressEventArgs e)
      {
         this.TextBoxKeyPressInt(sender, e);
      }

      private void txtRange_KeyPress(object sender, KeyPressEventArgs e)
      {
         this.TextBoxKeyPressInt(sender, e);
      }
      #endregion

      private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
      {
         TextBoxKeyPressText(sender, e);
      }


      /// <summary>
      /// Key press as text
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TextBoxKeyPressText(object sender, KeyPressEventArgs e)
      {
         // Marking the keystroke handled means typing an apostrophe into txtValue has no effect.
         if (e.KeyChar == '\'')
         {
            e.Handled = true;
         }
      }

      /// <summary>
      /// Get the localized nameDesc list.
      /// </summary>
      /// <param name="namedesclist">the NameDesc list</param>
      /// <returns></returns>
      private List<EnumDescriptionAttribute.NameDesc> GetLocalizedList(List<EnumDescriptionAttribute.NameDesc> namedesclist)
      {
         foreach (EnumDescriptionAttribute.NameDesc item in namedesclist)
         {
            // Overwrites Name in place with the localized string keyed by AlarmState_ plus the old
            // name; for example, Name ACK is looked up as AlarmState_ACK. The list passed in is
            // changed and returned as the same object.
            item.Name = StringUtil.GetLocalizationString("AlarmState_" + item.Name.ToString());
         }
         return namedesclist;
      }
   }
}
