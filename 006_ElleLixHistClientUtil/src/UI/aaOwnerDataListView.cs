using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Globalization;


namespace ElleLix.HistClient.Util.UI
{
	/// <summary>
	/// The signature for the delegate that catches the QueryItemText event of the
	/// OwnerDataListView class.
	/// </summary>
	public delegate void QueryItemTextHandler(int index, int subItem, out string text);

	/// <summary>
	/// The signature for the delegate that catches the QueryItemImage event of the
	/// OwnerDataListView class.
	/// </summary>
	public delegate void QueryItemImageHandler(int index, int subItem, out int image);

	/// <summary>
	/// The signature for the delegate that catches the QueryItemIndent event of the
	/// OwnerDataListView class.
	/// </summary>
	public delegate void QueryItemIndentHandler(int index, out int indent);

	/// <summary>
	/// The signature for the delegate that catches the QueryItem event of the
	/// OwnerDataListView class.
	/// </summary>
	public delegate void QueryItemHandler(int index, out ListViewItem item);

	/// <summary>
	/// The signature for the delegate that catches the QueryDragItems event of the
	/// OwnerDataListView class.
	/// </summary>
	public delegate void QueryDragItemsHandler(int index, out object items);


    /// <summary>
    /// the signature for the delegate that has info about the range of cached
    /// items.
    /// </summary>
    public delegate void QueryCacheHintHandler(int iFrom, int iTo);

	/// <summary>
	/// For an owner-data listview, handles querying the control for
	/// information.
	/// </summary>
	public delegate int QueryFindItemDelegate(int startIndex, string itemText);

		/// <summary>
	/// A ListView-derived class that allows an owner (parent) control
	/// handle the load of item information on demand.
	/// </summary>
	/// <remarks>
    /// The purpose of this code is to improve the speed performance of the
    /// ListView control when setting up many rows.
	/// </remarks>
	public class aaOwnerDataListView : System.Windows.Forms.ListView
	{
			#region Private Program Variables
			private int itemCount = 0;
			#endregion
			
			#region Events
			/// <summary>
			/// Called when the text of an item is required for display.
			/// </summary>
			[Category("Data")]	
			public event QueryItemTextHandler QueryItemText;

			/// <summary>
			/// Called when the image of an item is required for display.
			/// </summary>
			[Category("Data")]	
			public event QueryItemImageHandler QueryItemImage;

			/// <summary>
			/// Called when the indent of an item is required for display.
			/// </summary>
			[Category("Data")]	
			public event QueryItemIndentHandler QueryItemIndent;

			/// <summary>
			/// Called when an item is required for display.
			/// </summary>
			[Category("Data")]	
			public event QueryItemHandler QueryItem;

			/// <summary>
			/// Called when an item is required for a drag select.
			/// </summary>
			[Category("Data")]	
			public event QueryDragItemsHandler QueryDragItems;

			/// <summary>
			/// Called when the range of cached items is available.
			/// </summary>
			[Category("Data")]	
			public event QueryCacheHintHandler QueryCacheHint;

			/// <summary>
			/// Called when an incremental search request is made of
			/// this owner data list view.
			/// </summary>
			[Category("Data")]	
			public event QueryFindItemDelegate QueryFindItem;

			#endregion

			#region Properties
			/// <summary>
			/// The number of virtual items in the list
			/// </summary>
			[Category("Behavior")]				
			public int ItemCount
			{
				get
				{
					return this.itemCount;
				}

				set
				{
					this.itemCount = value;
					// Before the handle exists the count is only stored. OnHandleCreated sends it,
					// so the value survives handle recreation.
					if (!this.IsHandleCreated) return;

					this.SetVirtualItemCount();
				}
			}

			/// <summary>
			/// View
			/// </summary>
			public View View
			{
				get
				{
					return base.View;
				}

				set
				{
					// Virtual list views here support only Details and List views, so the icon
					// views are rejected.
					if (value == View.LargeIcon || value == View.SmallIcon)
						throw new ArgumentException("Icon views are invalid for virtual ListViews", "View");
                    base.View = value;

				}
			}
    
			/// <summary>
			/// Sets the owner data style on the native list view
			/// </summary>
			protected override CreateParams CreateParams
			{
				[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
				get
				{
					CreateParams cp = base.CreateParams;
					// The owner-data style makes the native control ask for every row through
					// notifications instead of holding items itself.
					cp.Style |= NativeMethods.LVS_OWNERDATA;
					return cp;
				}
			}
			#endregion

			/// <summary>
			/// Initializes the layout of the control.
			/// </summary>
			protected override void InitLayout()
			{
				base.InitLayout();
			}

			/// <summary>
			/// Creates a new OwnerDataListView control.
			/// </summary>
			public aaOwnerDataListView() 
			{
				// This goes through the overriding View setter, so the icon-view check also
				// applies to the default.
				this.View = View.Details;
				this.Sorting = SortOrder.None;
				this.SetStyle(ControlStyles.DoubleBuffer, true);
			}

			/// <summary>
			/// Called when the control's parent changes.
			/// </summary>
			[PermissionSet(SecurityAction.Demand, Name="Execution")]
			 [UIPermission(SecurityAction.Assert,Unrestricted=true)]
			protected override void OnParentChanged(EventArgs e) 
			{
                if (null != this.Parent)
                {
                    // The handle is recreated so the native window is rebuilt under the new parent
                    // with the owner-data style.
                    this.CreateParams.Parent = this.Parent.Handle;
                    this.RecreateHandle();
                }
                base.OnParentChanged(e);
			}


			/// <summary>
			/// Sets whether an item is selected
			/// </summary>
			/// <param name="index">The index of the item</param>
			/// <param name="selected">Whether the item is selected or not</param>
			[PermissionSet(SecurityAction.Demand, Name="Execution")]
			public void SelectItem(int index,
				bool selected) 
			{
				IntPtr mem = IntPtr.Zero;
				if (!WindowsFunction.NativeWindows)
				{
					// A managed list view selects through its items.
					ListViewItem item = this.Items[index];
					item.Selected = selected;
					item.Focused = selected;
					this.EnsureVisible(index);
					return;
				}
				try 
				{
					// Deselecting clears both the selected and focused bits, because stateMask
					// covers both.
					uint state = (selected) ? (uint)(NativeMethods.LVIS_SELECTED | NativeMethods.LVIS_FOCUSED) : 0;
					LVITEM lvi = new LVITEM();
					lvi.mask = NativeMethods.LVIF_STATE;
					lvi.iItem = index;
					lvi.iSubItem = 0;
					lvi.state = state;
					lvi.stateMask = NativeMethods.LVIS_SELECTED | NativeMethods.LVIS_FOCUSED;
					mem = Marshal.AllocHGlobal(Marshal.SizeOf(lvi.GetType()));
					Marshal.StructureToPtr(lvi,mem, true);
					// The LVITEM is copied to unmanaged memory so the pointer stays valid during
					// the synchronous send. The finally block always frees it, even when the send
					// throws.
					WindowsFunction.WrapperSendMessage(this.Handle, NativeMethods.LVM_SETITEMSTATE,index,mem.ToInt32());
					// The newly set item is scrolled into view even when it is being deselected.
					WindowsFunction.WrapperSendMessage(this.Handle, NativeMethods.LVM_ENSUREVISIBLE,index,0);
				} catch (Exception e) 
				{
					System.Diagnostics.Trace.WriteLine("OwnerDataListView.SetItemState error=" + e.Message);
					throw e;
				} finally 
				{
					if (mem != IntPtr.Zero)
						Marshal.FreeHGlobal(mem);
				}
			}
		
			/// <summary>
			/// Sets the number of virtual items in the list view.
			/// </summary>
			void SetVirtualItemCount(){
			if (!WindowsFunction.NativeWindows)
			{
				// A managed list view (Mono) has no owner-data style: its virtual mode asks for
				// the rows through OnRetrieveVirtualItem.
				this.VirtualMode = true;
				this.VirtualListSize = this.itemCount;
				return;
			}
			WindowsFunction.WrapperSendMessage(Handle, NativeMethods.LVM_SETITEMCOUNT, this.itemCount, 0);
			}

			/// <summary>
			/// A managed list view asks here for a row, as the native one does with LVN_GETDISPINFO:
			/// the text of each column, the image and the indent come from the Query* events.
			/// </summary>
			protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
			{
				string[] texts = new string[Math.Max(1, this.Columns.Count)];
				for (int subItem = 0; subItem < texts.Length; subItem++)
				{
					string text = null;
					if (this.QueryItemText != null)
						this.QueryItemText(e.ItemIndex, subItem, out text);
					texts[subItem] = text ?? string.Empty;
				}
				ListViewItem item = new ListViewItem(texts);
				int image = 0;
				if (this.QueryItemImage != null)
					this.QueryItemImage(e.ItemIndex, 0, out image);
				item.ImageIndex = image;
				int indent = 0;
				if (this.QueryItemIndent != null)
					this.QueryItemIndent(e.ItemIndex, out indent);
				item.IndentCount = indent;
				e.Item = item;
				base.OnRetrieveVirtualItem(e);
			}

			/// <summary>A managed list view's cache hint (LVN_ODCACHEHINT).</summary>
			protected override void OnCacheVirtualItems(CacheVirtualItemsEventArgs e)
			{
				if (QueryCacheHint != null)
				{
					QueryCacheHint(e.StartIndex, e.EndIndex);
				}
				base.OnCacheVirtualItems(e);
			}

			/// <summary>A managed list view's incremental search (LVN_ODFINDITEM).</summary>
			protected override void OnSearchForVirtualItem(SearchForVirtualItemEventArgs e)
			{
				if (this.QueryFindItem != null)
				{
					e.Index = this.QueryFindItem(e.StartIndex, e.Text);
				}
				base.OnSearchForVirtualItem(e);
			}

			/// <summary>
			/// A managed list view starts a drag with its own item: the owner is asked for the
			/// dragged items, as with LVN_BEGINDRAG.
			/// </summary>
			protected override void OnItemDrag(ItemDragEventArgs e)
			{
				ListViewItem dragged = e.Item as ListViewItem;
				if (!WindowsFunction.NativeWindows && dragged != null)
				{
					object items = null;
					if (this.QueryDragItems != null)
						this.QueryDragItems(dragged.Index, out items);
					e = new ItemDragEventArgs(e.Button, items);
				}
				base.OnItemDrag(e);
			}

			/// <summary>
			/// Called when an Ansi or Unicode LVN_DISPINFO notice is received.
			/// </summary>
			/// <param name="m">The Message containing the notice.</param>
			/// <param name="useAnsi">Whether the client requested ANSI or not.</param>
			protected void OnDispInfoNotice(ref Message m, bool useAnsi) 
			{
			LVDISPINFO dispInfo = (LVDISPINFO)m.GetLParam(typeof(LVDISPINFO));
				string text = null;

				// set the return value to zero
				m.Result = (IntPtr)0;

				// If the owner returns null text, the method returns early, so image and indent
				// are not filled for that request.
				if ((dispInfo.item.mask & NativeMethods.LVIF_TEXT) > 0 && this.QueryItemText != null) {
					this.QueryItemText(dispInfo.item.iItem, dispInfo.item.iSubItem, out text);

					if (text != null) {
						// Copy no more than dispInfo.item.cchTextMax characters
						// from the string to the buffer.
						try 
						{
							// One character is kept for the terminator. For example, with
							// cchTextMax 5 and text "abcdefg", 4 characters and a '\0' are copied.
							// Any copy failure is traced and not rethrown.
							int len = Math.Min(dispInfo.item.cchTextMax - 1, text.Length);
							char[] buffer = new char[len + 1];
							text.CopyTo(0, buffer, 0, len);
							buffer[len] = '\0';
							Marshal.Copy(buffer, 0, dispInfo.item.pszText, buffer.Length);
						} catch(Exception e) {
							Trace.WriteLine("Failed to copy text name from client: " + e.ToString(),
								"OwnerDataListView.OnDispInfoNotice");
						}
					} else
						return;
				}
            					
				if ((dispInfo.item.mask & NativeMethods.LVIF_IMAGE) > 0) {
					int image = 0;

					if (this.QueryItemImage != null)
						this.QueryItemImage(dispInfo.item.iItem, dispInfo.item.iSubItem, out image);

					dispInfo.item.iImage = image;
					// The structure is written back so the native control sees the image index.
					// Without this the change would stay in the managed copy.
					Marshal.StructureToPtr(dispInfo, m.LParam, false);
				}
            
				if ((dispInfo.item.mask & NativeMethods.LVIF_INDENT) > 0) {
					int indent = 0;
					if (this.QueryItemIndent != null)
						this.QueryItemIndent(dispInfo.item.iItem, out indent);
					dispInfo.item.iIndent = indent;
					// This is written back again because the indent change is separate from the
					// image write above.
					Marshal.StructureToPtr(dispInfo, m.LParam, false);
				}
			}

            
            /// <summary>
            /// process owner data cache hints
            /// </summary>
            /// <param name="message">Message sent by windows with data about the cached items</param>
            protected void OnCacheHint(ref Message message)
            {
                // The range is only passed on. The owner may prefetch rows from iFrom through iTo.
                NMLVCACHEHINT hint = (NMLVCACHEHINT)message.GetLParam(typeof(NMLVCACHEHINT));
                if (QueryCacheHint != null)
                {
                    QueryCacheHint(hint.iFrom, hint.iTo);
                }
            }



			/// <summary>
			/// Search for the item as specified by the requested string as text.
			/// </summary>
			/// <param name="m">The search criteria message</param>
			protected void OnFindItem(ref Message m)
			{
				NMLVFINDITEM findInfo = (NMLVFINDITEM) m.GetLParam(typeof(NMLVFINDITEM));
				// The search text pointer comes from the native structure and is read as a
				// platform string.
				string itemText = Marshal.PtrToStringAuto(findInfo.lvfi.psz);
				if(this.QueryFindItem != null)
				{
					int resultIndex = this.QueryFindItem(findInfo.iStart, itemText);
					// Without a handler, Result stays at its default, which the control reads as
					// no match.
					m.Result = (IntPtr) resultIndex;
				}
			
			}


			/// <summary>
			/// Overridden. Handles notices and window messages.
			/// </summary>
			[PermissionSet(SecurityAction.Demand, Name="Execution")]
			protected override void WndProc(ref Message m) 
			{
				bool isHandled = false;

				switch (m.Msg) 
				{
					case NativeMethods.WM_NOTIFY + NativeMethods.WM_REFLECT:
					NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
						// Only the Unicode display-info and find notifications are matched here;
						// other codes fall through to the base WndProc.
						switch (nmhdr.code) 
						{
						case NativeMethods.LVN_ENDLABELEDIT:		// end editing label
						case NativeMethods.LVN_BEGINLABELEDIT:		// beginning of editing a label
						// Label-edit notices are left unhandled so base WndProc still processes
						// them.
						break;

						case -177:									// LVN_GETDISPINFOW
							OnDispInfoNotice(ref m, false);
							isHandled = true;
						break;

					/*
					 * Please note that if you ever invoke BeginDrag (either for one
					 * item, to start a drag&drop operation for one item, or inside
					 * the handler for ItemDrag's header to do a multi-item drop) you
					 * will not receive the LVN_BEGINDRAG message because you invoked
					 * the DoDragDrop method. You might get a LVN_ITEMCHANGED message,
					 * because items might get selected, depends on your implementation.
					 * If you get spurious LVN_BEGINDRAGs that are really drag/drops 
					 * initiated from other places, check for a null return from 
					 * GetItemAt, because those messages will most likely specify
					 * a location not over an item.
					*/
						case NativeMethods.LVN_BEGINDRAG:
							OnBeginItemDrag(MouseButtons.Left, ref m);
							isHandled = true;
						break;

						case NativeMethods.LVN_BEGINRDRAG:
							OnBeginItemDrag(MouseButtons.Right, ref m);
							isHandled = true;
						break;

						case NativeMethods.LVN_ODCACHEHINT:
							OnCacheHint(ref m);
							isHandled = true;
						break;

						case -179:									// LVN_ODFINDITEMW
							OnFindItem(ref m);
							isHandled = true;
						break;
					}
					break;
			}

			if (!isHandled) 
			{
				// Focus messages skip the base WndProc and go straight to default processing.
				if (m.Msg == 7)		// WM_SETFOCUS
				{
					try
					{
						base.DefWndProc(ref m);
					}
					catch(Exception exp)
					{
						// Exceptions from message processing are traced and swallowed, so they
						// never propagate out of the window procedure.
						System.Diagnostics.Trace.WriteLine(string.Format("Message {0} caused an exception: {1}", m, exp.Message));
					}
				}
				else
				{
					try
					{
						base.WndProc (ref m);
					}
					catch(Exception exp)
					{
						System.Diagnostics.Trace.WriteLine(string.Format("Message {0} caused an exception: {1}", m, exp.Message));
					}
				}
			}
		
		}

			/// <summary>
			/// Fires the QueryItem event to get a ListViewItem for an item at the specified
			/// index.
			/// </summary>
			/// <param name="idx">The index of the item.</param>
			/// <returns>The ListViewItem at the specified index.</returns>
			protected ListViewItem GetItem(int idx) 
			{
				ListViewItem item = null;
				if (this.QueryItem != null)
					this.QueryItem(idx, out item);
				// A missing handler and a null item both throw, so callers always get a non-null
				// item.
				if (item == null)
					throw new ArgumentException("cannot find item " + idx.ToString(CultureInfo.InvariantCulture) + " via QueryItem event");
				return item;
			}

			/// <summary>
			/// Called when an LVN_BEGINDRAG or LVN_BEGINRDRAG message is received.
			/// </summary>
			/// <param name="mouseButton">Whether the left or right button was
			/// pressed to drag the item.</param>
			/// <param name="message">The message containing the notice.</param>
			protected void OnBeginItemDrag(MouseButtons mouseButton,
				ref Message message) 
			{
				NMLISTVIEW nmListView = (NMLISTVIEW)message.GetLParam(typeof(NMLISTVIEW));

				object items = null;
				if (this.QueryDragItems != null)
					this.QueryDragItems(nmListView.iItem, out items);
	
				// The items object comes from the owner, and it may be null when no handler is
				// attached.
				this.OnItemDrag(new ItemDragEventArgs(mouseButton, items));
			}

        /// <summary>
        /// Called when the list view control has a Win32 handle asociated.
        /// </summary>
        /// <param name="e">The EventArgs containing event data.</param>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            // This pushes any count that was stored while no handle existed.
            this.SetVirtualItemCount();
        }
        
        
		/// <summary>
		/// Called when the list view control's win32 handle is destroyed.
		/// </summary>
		/// <param name="e">The EventArgs containing event data.</param>
		protected override void OnHandleDestroyed(EventArgs e) 
		{
			// Resetting goes through the property, so the stored count is zero after the handle is
			// destroyed, unless the handle is only being recreated.
			if (!this.RecreatingHandle)
				this.ItemCount = 0;
			base.OnHandleDestroyed(e);
		}
	}
}
