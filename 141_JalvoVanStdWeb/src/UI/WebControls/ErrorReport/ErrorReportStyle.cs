/*
 * Groups the styles for each part of an error report control into one Style, so they can be set as
 * nested markup properties, copied, reset and carried across postbacks in view state. Each part
 * style is created the first time its property is read, and it starts tracking at once if the
 * owner already tracks view state. Four of the errors-list styles are not held here but taken from
 * a private tree-grid style. SaveViewState packs the base state and all 25 part styles into a
 * 26-slot array by fixed position, and LoadViewState reads the same positions back, so the two
 * must change together.
 */
namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using JalvoVan.Std.Web.UI.WebControls.TreeGrid;

	/// <summary>
	/// Summary description for ErrorReportStyle.
	/// </summary>
	public class ErrorReportStyle : Style, IStateManager
	{
		/// <summary>
		/// Created lazily by the private TreeGridStyle property. It owns the item, alternating
		/// item, header and pager styles that the ErrorsList*Style properties return, so those four
		/// have no field of their own.
		/// </summary>
		private TreeGridStyle treeGridStyle;
		/// <summary>
		/// Backing fields for the part styles. Each stays null until its property is first read,
		/// SaveViewState writes null for any part still not created, and LoadViewState then skips
		/// that slot.
		/// </summary>
		private Style errorsListTitleBarStyle;
		private Style errorsListCaptionStyle;
		private Style errorTypeFilterRadioStyle;
		private Style errorTypeFilterCommandStyle;
		private Style errorTypeFilterComboStyle;
		private Style commandBarStyle;
		private Style errorDetailsTitleBarStyle;
		private Style errorDetailsCaptionStyle;
		private Style errorDetailsBodyStyle;
		private Style errorCodeLabelStyle;
		private Style errorCodeTextStyle;
		private Style errorDescriptionLabelStyle;
		private Style errorDescriptionTextStyle;
		private Style errorRelatedDataLabelStyle;
		private Style errorRelatedDataTextStyle;
		private Style errorsListStyle;
		private Style errorsCodeColumnStyle;
		private Style selectErrorMessageStyle;
		private Style descriptionColumnStyle;
		private Style filterTypeLabelStyle;
		private Style gridModeCommandStyle;

		/// <summary>
		/// Gives the base Style its own state bag. Part styles are still created only on demand.
		/// </summary>
		public ErrorReportStyle() : base()
		{
		}
		
		/// <summary>
		/// Lets an owner pass in its state bag, so the base style values live in that bag. The part
		/// styles keep their own state and are saved only through SaveViewState below.
		/// </summary>
		public ErrorReportStyle(StateBag bag) : base(bag)
		{
		}
		
		/// <summary>
		/// Explicit re-implementation of IStateManager, so saving goes through this method. Slot
		/// layout: 0 is the base state, 1-15 the first fifteen part fields, 16-19 the four
		/// tree-grid styles, 20-25 the rest. LoadViewState relies on exactly this order.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			// Inside an explicit interface method, base.SaveViewState calls Style's own protected
			// method, which holds the plain Style values.
			object baseState = base.SaveViewState();

            // A part never read has a null field and yields null here, so no style is created just
            // to be saved.
            object thrErrorsListTitleBarStyleState = 
                (errorsListTitleBarStyle != null) ? 
                    ((IStateManager)errorsListTitleBarStyle).SaveViewState() : null;

            object thrErrorsListCaptionStyleState = 
                (errorsListCaptionStyle != null) ? 
                    ((IStateManager)errorsListCaptionStyle).SaveViewState() : null;

            object thrErrorTypeFilterRadioStyleState = 
                (errorTypeFilterRadioStyle != null) ? 
                    ((IStateManager)errorTypeFilterRadioStyle).SaveViewState() : null;

            object thrErrorTypeFilterCommandStyleState = 
                (errorTypeFilterCommandStyle != null) ? 
                    ((IStateManager)errorTypeFilterCommandStyle).SaveViewState() : null;

            object thrErrorTypeFilterComboStyleState = 
                (errorTypeFilterComboStyle != null) ? 
                    ((IStateManager)errorTypeFilterComboStyle).SaveViewState() : null;

            object commandBarStyleState = 
                (commandBarStyle != null) ? 
                    ((IStateManager)commandBarStyle).SaveViewState() : null;

            object errorDetailsTitleBarStyleState = 
                (errorDetailsTitleBarStyle != null) ? 
                    ((IStateManager)errorDetailsTitleBarStyle).SaveViewState() : null;

            object errorDetailsCaptionStyleState = 
                (errorDetailsCaptionStyle != null) ? 
                    ((IStateManager)errorDetailsCaptionStyle).SaveViewState() : null;

            object errorDetailsBodyStyleState = 
                (errorDetailsBodyStyle != null) ? 
                    ((IStateManager)errorDetailsBodyStyle).SaveViewState() : null;

            object errorCodeLabelStyleState = 
                (errorCodeLabelStyle != null) ? 
                    ((IStateManager)errorCodeLabelStyle).SaveViewState() : null;

            object errorCodeTextStyleState = 
                (errorCodeTextStyle != null) ? 
                    ((IStateManager)errorCodeTextStyle).SaveViewState() : null;

            object errorDescriptionLabelStyleState = 
                (errorDescriptionLabelStyle != null) ? 
                    ((IStateManager)errorDescriptionLabelStyle).SaveViewState() : null;

            object errorDescriptionTextStyleState = 
                (errorDescriptionTextStyle != null) ? 
                    ((IStateManager)errorDescriptionTextStyle).SaveViewState() : null;

            object errorRelatedDataLabelStyleState = 
                (errorRelatedDataLabelStyle != null) ? 
                    ((IStateManager)errorRelatedDataLabelStyle).SaveViewState() : null;

            object errorRelatedDataTextStyleState = 
                (errorRelatedDataTextStyle != null) ? 
                    ((IStateManager)errorRelatedDataTextStyle).SaveViewState() : null;

            // These four are read through their properties, not fields, so reading them creates
            // the private tree-grid style if it does not exist yet.
            object errorsListItemStyleState = 
                ErrorsListItemStyle != null ? 
                    ((IStateManager)ErrorsListItemStyle).SaveViewState() : null;

            object errorsListAlternatingItemStyleState = 
                ErrorsListAlternatingItemStyle != null ? 
                    ((IStateManager)ErrorsListAlternatingItemStyle).SaveViewState() : null;

            object errorsListHeaderStyleState = 
                ErrorsListHeaderStyle != null ? 
                    ((IStateManager)ErrorsListHeaderStyle).SaveViewState() : null;

            object errorsListPagerStyleState = 
                ErrorsListPagerStyle != null ? 
                    ((IStateManager)ErrorsListPagerStyle).SaveViewState() : null;

            object errorsListStyleState = 
                (errorsListStyle != null) ? 
                    ((IStateManager)errorsListStyle).SaveViewState() : null;

            object errorsCodeColumnStyleState = 
                (errorsCodeColumnStyle != null) ? 
                    ((IStateManager)errorsCodeColumnStyle).SaveViewState() : null;

            object selectErrorMessageStyleState = 
                (selectErrorMessageStyle != null) ? 
                    ((IStateManager)selectErrorMessageStyle).SaveViewState() : null;

            object descriptionColumnStyleState = 
                (descriptionColumnStyle != null) ? 
                    ((IStateManager)descriptionColumnStyle).SaveViewState() : null;

            object filterTypeLabelStyleState = 
                (filterTypeLabelStyle != null) ? 
                    ((IStateManager)filterTypeLabelStyle).SaveViewState() : null;

            object gridModeCommandStyleState = 
                (gridModeCommandStyle != null) ? 
                    ((IStateManager)gridModeCommandStyle).SaveViewState() : null;

			// 26 slots: one for the base state plus 25 part styles. Adding a part means growing
			// this array, filling a new slot here and reading the same index in LoadViewState.
			object[] state = new object[26];

			// Slot 0 must stay the base state, because LoadViewState hands it to the base loader.
			state[0] = baseState;
			
			state[1] = thrErrorsListTitleBarStyleState;
			state[2] = thrErrorsListCaptionStyleState;
			state[3] = thrErrorTypeFilterRadioStyleState;
			state[4] = thrErrorTypeFilterCommandStyleState;
			state[5] = thrErrorTypeFilterComboStyleState;
			state[6] = commandBarStyleState;
			state[7] = errorDetailsTitleBarStyleState;
			state[8] = errorDetailsCaptionStyleState;
			state[9] = errorDetailsBodyStyleState;
			state[10] = errorCodeLabelStyleState;
			state[11] = errorCodeTextStyleState;
			state[12] = errorDescriptionLabelStyleState;
			state[13] = errorDescriptionTextStyleState;
			state[14] = errorRelatedDataLabelStyleState;
			state[15] = errorRelatedDataTextStyleState;
			// Slots 16 to 19 hold the tree-grid item, alternating item, header and pager styles.
			state[16] = errorsListItemStyleState;
			state[17] = errorsListAlternatingItemStyleState;
			state[18] = errorsListHeaderStyleState;
			state[19] = errorsListPagerStyleState;
			// From slot 20 on, the fields are read directly again.
			state[20] = errorsListStyleState;
			state[21] = errorsCodeColumnStyleState;
			state[22] = selectErrorMessageStyleState;
			state[23] = descriptionColumnStyleState;
			state[24] = filterTypeLabelStyleState;
			state[25] = gridModeCommandStyleState;
			
			// The array is returned even when every slot is null.
			return state;
		}

		/// <summary>
		/// Reads the array written by SaveViewState, slot by slot in the same order. A null state
		/// leaves everything unchanged. A null slot leaves that part untouched and, since its
		/// property is not read, not created. A non-null slot goes through the property, so a part
		/// not yet created is made (and starts tracking if the owner tracks) before its state is
		/// loaded.
		/// </summary>
		void IStateManager.LoadViewState(object state)
		{
			if (state != null)
			{
				// The cast assumes the array layout from SaveViewState; any other object type
				// throws InvalidCastException.
				object[] viewState = (object[])state;
				
				if (viewState[0] != null)
				{
					// this.LoadViewState resolves to Style's protected method, not this explicit
					// interface member, so it loads the base values without recursing.
					this.LoadViewState(viewState[0]);
				}
				
				// Slots 1 to 15 map to the first fifteen part properties, in field order.
				if (viewState[1] != null)
				{
					((IStateManager)ErrorsListTitleBarStyle).LoadViewState(viewState[1]);
				}

				if (viewState[2] != null)
				{
					((IStateManager)ErrorsListCaptionStyle).LoadViewState(viewState[2]);
				}

				if (viewState[3] != null)
				{
					((IStateManager)ErrorTypeFilterRadioStyle).LoadViewState(viewState[3]);
				}

				if (viewState[4] != null)
				{
					((IStateManager)ErrorTypeFilterCommandStyle).LoadViewState(viewState[4]);
				}

				if (viewState[5] != null)
				{
					((IStateManager)ErrorTypeFilterComboStyle).LoadViewState(viewState[5]);
				}

				if (viewState[6] != null)
				{
					((IStateManager)CommandBarStyle).LoadViewState(viewState[6]);
				}

				if (viewState[7] != null)
				{
					((IStateManager)ErrorDetailsTitleBarStyle).LoadViewState(viewState[7]);
				}

				if (viewState[8] != null)
				{
					((IStateManager)ErrorDetailsCaptionStyle).LoadViewState(viewState[8]);
				}

				if (viewState[9] != null)
				{
					((IStateManager)ErrorDetailsBodyStyle).LoadViewState(viewState[9]);
				}

				if (viewState[10] != null)
				{
					((IStateManager)ErrorCodeLabelStyle).LoadViewState(viewState[10]);
				}

				if (viewState[11] != null)
				{
					((IStateManager)ErrorCodeTextStyle).LoadViewState(viewState[11]);
				}

				if (viewState[12] != null)
				{
					((IStateManager)ErrorDescriptionLabelStyle).LoadViewState(viewState[12]);
				}

				if (viewState[13] != null)
				{
					((IStateManager)ErrorDescriptionTextStyle).LoadViewState(viewState[13]);
				}

				if (viewState[14] != null)
				{
					((IStateManager)ErrorRelatedDataLabelStyle).LoadViewState(viewState[14]);
				}

				if (viewState[15] != null)
				{
					((IStateManager)ErrorRelatedDataTextStyle).LoadViewState(viewState[15]);
				}

				// Loading these four goes through the private TreeGridStyle, which is created if
				// needed.
				if (viewState[16] != null)
				{
					((IStateManager)ErrorsListItemStyle).LoadViewState(viewState[16]);
				}

				if (viewState[17] != null)
				{
					((IStateManager)ErrorsListAlternatingItemStyle).LoadViewState(viewState[17]);
				}

				if (viewState[18] != null)
				{
					((IStateManager)ErrorsListHeaderStyle).LoadViewState(viewState[18]);
				}

				if (viewState[19] != null)
				{
					((IStateManager)ErrorsListPagerStyle).LoadViewState(viewState[19]);
				}

				// Slot 20 restores ErrorsListStyle through its getter. If that call creates the
				// style, it is first seeded from the tree-grid style, and the saved state is then
				// applied over it.
				if (viewState[20] != null)
				{
					((IStateManager)ErrorsListStyle).LoadViewState(viewState[20]);
				}

				if (viewState[21] != null)
				{
					((IStateManager)ErrorsCodeColumnStyle).LoadViewState(viewState[21]);
				}

				if (viewState[22] != null)
				{
					((IStateManager)SelectErrorMessageStyle).LoadViewState(viewState[22]);
				}

				if (viewState[23] != null)
				{
					((IStateManager)DescriptionColumnStyle).LoadViewState(viewState[23]);
				}

				if (viewState[24] != null)
				{
					((IStateManager)FilterTypeLabelStyle).LoadViewState(viewState[24]);
				}

				// Slot 25 is the last. The array must have all 26 entries, or indexing throws
				// IndexOutOfRangeException.
				if (viewState[25] != null)
				{
					((IStateManager)GridModeCommandStyle).LoadViewState(viewState[25]);
				}
			}
		}

		/// <summary>
		/// Starts tracking for the base style and then for every part style. Reading each property
		/// creates any part not yet made. A part created here already tracks from its getter,
		/// because tracking is now on; the explicit calls cover parts created before tracking
		/// began. After this call, all 25 parts and the tree-grid style exist.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			// Must come first: the getters below check IsTrackingViewState, which becomes true
			// only after this call.
			base.TrackViewState();

			base.SetBit(1);

            ((IStateManager)ErrorsListTitleBarStyle).TrackViewState();

            ((IStateManager)ErrorsListCaptionStyle).TrackViewState();

            ((IStateManager)ErrorTypeFilterRadioStyle).TrackViewState();

            ((IStateManager)ErrorTypeFilterCommandStyle).TrackViewState();

            ((IStateManager)ErrorTypeFilterComboStyle).TrackViewState();

            ((IStateManager)CommandBarStyle).TrackViewState();

            ((IStateManager)ErrorDetailsTitleBarStyle).TrackViewState();

            ((IStateManager)ErrorDetailsCaptionStyle).TrackViewState();

            ((IStateManager)ErrorDetailsBodyStyle).TrackViewState();

            ((IStateManager)ErrorCodeLabelStyle).TrackViewState();

            ((IStateManager)ErrorCodeTextStyle).TrackViewState();

            ((IStateManager)ErrorDescriptionLabelStyle).TrackViewState();

            ((IStateManager)ErrorDescriptionTextStyle).TrackViewState();

            ((IStateManager)ErrorRelatedDataLabelStyle).TrackViewState();

            ((IStateManager)ErrorRelatedDataTextStyle).TrackViewState();

            ((IStateManager)ErrorsListItemStyle).TrackViewState();

            ((IStateManager)ErrorsListAlternatingItemStyle).TrackViewState();

            ((IStateManager)ErrorsListHeaderStyle).TrackViewState();

            ((IStateManager)ErrorsListPagerStyle).TrackViewState();

            ((IStateManager)ErrorsListStyle).TrackViewState();

            ((IStateManager)ErrorsCodeColumnStyle).TrackViewState();

            ((IStateManager)SelectErrorMessageStyle).TrackViewState();

            ((IStateManager)DescriptionColumnStyle).TrackViewState();

            ((IStateManager)FilterTypeLabelStyle).TrackViewState();

            ((IStateManager)GridModeCommandStyle).TrackViewState();
		}

        /// <summary>
        /// Copies the base style values, then the part styles, but only when the source is of this
        /// object's runtime type or derived from it. For example, copying from a plain Style copies
        /// just the base values. Copying a plain ErrorReportStyle into an instance of a class
        /// derived from it also skips the parts.
        /// </summary>
        public override void CopyFrom(Style s)
        {
            base.CopyFrom(s);
            // The check uses this object's runtime type, which also guarantees that the cast below
            // succeeds.
            if (this.GetType().IsInstanceOfType(s))
            {
                ErrorReportStyle errorReportStyle = (ErrorReportStyle)s;

                // Each line reads properties on both sides, so missing parts are created in the
                // source as well as here before copying.
                this.ErrorsListTitleBarStyle.CopyFrom(errorReportStyle.ErrorsListTitleBarStyle);

                this.ErrorsListCaptionStyle.CopyFrom(errorReportStyle.ErrorsListCaptionStyle);

                this.ErrorTypeFilterRadioStyle.CopyFrom(errorReportStyle.ErrorTypeFilterRadioStyle);

                this.ErrorTypeFilterCommandStyle.CopyFrom(errorReportStyle.ErrorTypeFilterCommandStyle);

                this.ErrorTypeFilterComboStyle.CopyFrom(errorReportStyle.ErrorTypeFilterComboStyle);

                this.CommandBarStyle.CopyFrom(errorReportStyle.CommandBarStyle);

                this.ErrorDetailsTitleBarStyle.CopyFrom(errorReportStyle.ErrorDetailsTitleBarStyle);

                this.ErrorDetailsCaptionStyle.CopyFrom(errorReportStyle.ErrorDetailsCaptionStyle);

                this.ErrorDetailsBodyStyle.CopyFrom(errorReportStyle.ErrorDetailsBodyStyle);

                this.ErrorCodeLabelStyle.CopyFrom(errorReportStyle.ErrorCodeLabelStyle);

                this.ErrorCodeTextStyle.CopyFrom(errorReportStyle.ErrorCodeTextStyle);

                this.ErrorDescriptionLabelStyle.CopyFrom(errorReportStyle.ErrorDescriptionLabelStyle);

                this.ErrorDescriptionTextStyle.CopyFrom(errorReportStyle.ErrorDescriptionTextStyle);

                this.ErrorRelatedDataLabelStyle.CopyFrom(errorReportStyle.ErrorRelatedDataLabelStyle);

                this.ErrorRelatedDataTextStyle.CopyFrom(errorReportStyle.ErrorRelatedDataTextStyle);

                // These four copy into the tree-grid style's own item, alternating item, header
                // and pager styles.
                this.ErrorsListItemStyle.CopyFrom(errorReportStyle.ErrorsListItemStyle);

                this.ErrorsListAlternatingItemStyle.CopyFrom(errorReportStyle.ErrorsListAlternatingItemStyle);

                this.ErrorsListHeaderStyle.CopyFrom(errorReportStyle.ErrorsListHeaderStyle);

                this.ErrorsListPagerStyle.CopyFrom(errorReportStyle.ErrorsListPagerStyle);

                this.ErrorsListStyle.CopyFrom(errorReportStyle.ErrorsListStyle);

                this.ErrorsCodeColumnStyle.CopyFrom(errorReportStyle.ErrorsCodeColumnStyle);

                this.SelectErrorMessageStyle.CopyFrom(errorReportStyle.SelectErrorMessageStyle);

                this.DescriptionColumnStyle.CopyFrom(errorReportStyle.DescriptionColumnStyle);

                this.FilterTypeLabelStyle.CopyFrom(errorReportStyle.FilterTypeLabelStyle);

                this.GridModeCommandStyle.CopyFrom(errorReportStyle.GridModeCommandStyle);
            }
        }
		
		/// <summary>
		/// Clears the base values and every part style. Reading each property creates any part not
		/// yet made, so after Reset all of them exist.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

            ErrorsListTitleBarStyle.Reset();

            ErrorsListCaptionStyle.Reset();

            ErrorTypeFilterRadioStyle.Reset();

            ErrorTypeFilterCommandStyle.Reset();

            ErrorTypeFilterComboStyle.Reset();

            CommandBarStyle.Reset();

            ErrorDetailsTitleBarStyle.Reset();

            ErrorDetailsCaptionStyle.Reset();

            ErrorDetailsBodyStyle.Reset();

            ErrorCodeLabelStyle.Reset();

            ErrorCodeTextStyle.Reset();

            ErrorDescriptionLabelStyle.Reset();

            ErrorDescriptionTextStyle.Reset();

            ErrorRelatedDataLabelStyle.Reset();

            ErrorRelatedDataTextStyle.Reset();

            // Resetting these four clears the tree-grid style's own sub-styles, since they are the
            // same objects.
            ErrorsListItemStyle.Reset();

            ErrorsListAlternatingItemStyle.Reset();

            ErrorsListHeaderStyle.Reset();

            ErrorsListPagerStyle.Reset();

            ErrorsListStyle.Reset();

            ErrorsCodeColumnStyle.Reset();

            SelectErrorMessageStyle.Reset();

            DescriptionColumnStyle.Reset();

            FilterTypeLabelStyle.Reset();

            GridModeCommandStyle.Reset();
		}
		
		/// <summary>
		/// Each Style property below follows one pattern: create the style on first read, start
		/// tracking if the owner already tracks so later changes reach view state, and return the
		/// same instance after that. The attributes let the designer and page parser treat the
		/// style as nested inner markup whose content is serialized.
		/// </summary>
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorsListTitleBarStyle
		{
			get
			{
				if (this.errorsListTitleBarStyle == null)
				{
					this.errorsListTitleBarStyle = new Style();
					// Without this, a style created after tracking began would not record its
					// changes, and they would be lost from view state.
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorsListTitleBarStyle).TrackViewState();
					}
				}
				return this.errorsListTitleBarStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorsListCaptionStyle
		{
			get
			{
				if (this.errorsListCaptionStyle == null)
				{
					this.errorsListCaptionStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorsListCaptionStyle).TrackViewState();
					}
				}
				return this.errorsListCaptionStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorTypeFilterRadioStyle
		{
			get
			{
				if (this.errorTypeFilterRadioStyle == null)
				{
					this.errorTypeFilterRadioStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorTypeFilterRadioStyle).TrackViewState();
					}
				}
				return this.errorTypeFilterRadioStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorTypeFilterCommandStyle
		{
			get
			{
				if (this.errorTypeFilterCommandStyle == null)
				{
					this.errorTypeFilterCommandStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorTypeFilterCommandStyle).TrackViewState();
					}
				}
				return this.errorTypeFilterCommandStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorTypeFilterComboStyle
		{
			get
			{
				if (this.errorTypeFilterComboStyle == null)
				{
					this.errorTypeFilterComboStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorTypeFilterComboStyle).TrackViewState();
					}
				}
				return this.errorTypeFilterComboStyle;
			}
		}
		
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style CommandBarStyle
		{
			get
			{
				if (this.commandBarStyle == null)
				{
					this.commandBarStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.commandBarStyle).TrackViewState();
					}
				}
				return this.commandBarStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorDetailsTitleBarStyle
		{
			get
			{
				if (this.errorDetailsTitleBarStyle == null)
				{
					this.errorDetailsTitleBarStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorDetailsTitleBarStyle).TrackViewState();
					}
				}
				return this.errorDetailsTitleBarStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorDetailsCaptionStyle
		{
			get
			{
				if (this.errorDetailsCaptionStyle == null)
				{
					this.errorDetailsCaptionStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorDetailsCaptionStyle).TrackViewState();
					}
				}
				return this.errorDetailsCaptionStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorDetailsBodyStyle
		{
			get
			{
				if (this.errorDetailsBodyStyle == null)
				{
					this.errorDetailsBodyStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorDetailsBodyStyle).TrackViewState();
					}
				}
				return this.errorDetailsBodyStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorCodeLabelStyle
		{
			get
			{
				if (this.errorCodeLabelStyle == null)
				{
					this.errorCodeLabelStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorCodeLabelStyle).TrackViewState();
					}
				}
				return this.errorCodeLabelStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorCodeTextStyle
		{
			get
			{
				if (this.errorCodeTextStyle == null)
				{
					this.errorCodeTextStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorCodeTextStyle).TrackViewState();
					}
				}
				return this.errorCodeTextStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorDescriptionLabelStyle
		{
			get
			{
				if (this.errorDescriptionLabelStyle == null)
				{
					this.errorDescriptionLabelStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorDescriptionLabelStyle).TrackViewState();
					}
				}
				return this.errorDescriptionLabelStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorDescriptionTextStyle
		{
			get
			{
				if (this.errorDescriptionTextStyle == null)
				{
					this.errorDescriptionTextStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorDescriptionTextStyle).TrackViewState();
					}
				}
				return this.errorDescriptionTextStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorRelatedDataLabelStyle
		{
			get
			{
				if (this.errorRelatedDataLabelStyle == null)
				{
					this.errorRelatedDataLabelStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorRelatedDataLabelStyle).TrackViewState();
					}
				}
				return this.errorRelatedDataLabelStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorRelatedDataTextStyle
		{
			get
			{
				if (this.errorRelatedDataTextStyle == null)
				{
					this.errorRelatedDataTextStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorRelatedDataTextStyle).TrackViewState();
					}
				}
				return this.errorRelatedDataTextStyle;
			}
		}
		#region TreeGrid Properties
		/// <summary>
		/// These four properties have no field or setter. They return the tree-grid style's own
		/// sub-styles, so setting them in markup changes that shared object.
		/// </summary>
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TableItemStyle ErrorsListItemStyle
		{
			get
			{
				// Reading this creates the private tree-grid style on first use.
				return this.TreeGridStyle.ItemStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TableItemStyle ErrorsListAlternatingItemStyle
		{
			get
			{
				return this.TreeGridStyle.AlternatingItemStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TableItemStyle ErrorsListHeaderStyle
		{
			get
			{
				return this.TreeGridStyle.HeaderStyle;
			}
		}

		/// <summary>
		/// The pager style is returned as TreeGridPagerStyle, not TableItemStyle.
		/// </summary>
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TreeGridPagerStyle ErrorsListPagerStyle
		{
			get
			{
				return this.TreeGridStyle.PagerStyle;
			}
		}

		/// <summary>
		/// Unlike the other parts, this style is seeded from the tree-grid style when it is first
		/// created.
		/// </summary>
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorsListStyle
		{
			get
			{
				if (this.errorsListStyle == null)
				{
					this.errorsListStyle = new Style();
					// Copies the tree-grid style's values as they are now into the new style.
					// Later changes to the tree-grid style are not carried over, since the two are
					// separate objects. The copy happens before tracking starts, so these seeded
					// values are not marked for view state.
					this.errorsListStyle.CopyFrom(TreeGridStyle);
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorsListStyle).TrackViewState();
					}
				}
				return this.errorsListStyle;
			}
		}

		#endregion

		/// <summary>
		/// The remaining parts follow the same lazy pattern and fill view state slots 21 to 25.
		/// </summary>
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ErrorsCodeColumnStyle
		{
			get
			{
				if (this.errorsCodeColumnStyle == null)
				{
					this.errorsCodeColumnStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.errorsCodeColumnStyle).TrackViewState();
					}
				}
				return this.errorsCodeColumnStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style SelectErrorMessageStyle
		{
			get
			{
				if (this.selectErrorMessageStyle == null)
				{
					this.selectErrorMessageStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.selectErrorMessageStyle).TrackViewState();
					}
				}
				return this.selectErrorMessageStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style DescriptionColumnStyle
		{
			get
			{
				if (this.descriptionColumnStyle == null)
				{
					this.descriptionColumnStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.descriptionColumnStyle).TrackViewState();
					}
				}
				return this.descriptionColumnStyle;
			}
		}

		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style FilterTypeLabelStyle
		{
			get
			{
				if (this.filterTypeLabelStyle == null)
				{
					this.filterTypeLabelStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.filterTypeLabelStyle).TrackViewState();
					}
				}
				return this.filterTypeLabelStyle;
			}
		}
		
		/// <summary>
		/// Uses the last view state slot, 25; a new part style would go after it.
		/// </summary>
		[Category("Style"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style GridModeCommandStyle
		{
			get
			{
				if (this.gridModeCommandStyle == null)
				{
					this.gridModeCommandStyle = new Style();
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.gridModeCommandStyle).TrackViewState();
					}
				}
				return this.gridModeCommandStyle;
			}
		}

		#region TreeGrid methods

		/// <summary>
		/// Private, so markup cannot set it directly. In this class it is reached through the four
		/// ErrorsList item, alternating item, header and pager properties, and through
		/// ErrorsListStyle's initial values.
		/// </summary>
		private TreeGridStyle TreeGridStyle
		{
			get
			{
				if (this.treeGridStyle == null)
				{
					treeGridStyle = new TreeGridStyle();
					// Same lazy pattern as the part styles: tracking starts at creation when the
					// owner already tracks.
					if (base.IsTrackingViewState)
					{
						((IStateManager)this.treeGridStyle).TrackViewState();
					}
				}
				return this.treeGridStyle;
			}
		}
		#endregion
	}
}
