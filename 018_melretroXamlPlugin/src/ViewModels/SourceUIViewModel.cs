/*
 * Presents a plugin model's graphics as a lazily built, cached list of per-graphic view models and
 * exposes a tri-state flag saying whether none, some or all of them are imported. It also supplies
 * a bindings view model for whichever graphic is selected. Assigning Model, directly or through
 * the data service callback, moves the ConnectionChanged subscription to the new model and drops
 * the cache. A connection change also drops the cache and re-picks the selection. Each graphic
 * view model reports its property changes back here, so the aggregate flag is raised again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.ViewModels;
using melretro.XamlPlugin.Interfaces;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MVVMHelper;

namespace melretro.XamlPlugin.ViewModels
{
	public class SourceUIViewModel : ViewModelGeneric<Models.XamlPlugin>
	{
		List<GraphicViewModel<GalaxyGraphicBase>>	graphics;
		ViewModelBase								selectedViewModel;
		RelayCommand<RoutedPropertyChangedEventArgs<object>> selectViewModel;

		public SourceUIViewModel(IDataService dataService)
			: base(null)
		{
			dataService.GetData(GotData);
		}

		public SourceUIViewModel()
			: base(null)
		{
		}

		public override Models.XamlPlugin Model
		{
			get
			{
				return base.Model;
			}

			set
			{
				// Unsubscribing before replacing the model keeps a discarded model from calling
				// UpdateData on this instance.
				if (Model != null)
					Model.ConnectionChanged -= UpdateData;

				base.Model = value;
				graphics = null;
				RaisePropertyChanged(() => Graphics);
				RaisePropertyChanged(() => AreAllGraphicsChecked);

				if (Model != null)
					Model.ConnectionChanged += UpdateData;
			}
		}

		public System.Collections.Generic.IReadOnlyCollection<GraphicViewModel<GalaxyGraphicBase>> Graphics
		{
			get
			{
				// With no model, a throwaway empty list is returned. Otherwise the list is built
				// once from Model.Graphics and reused until graphics is set back to null.
				return
					Model == null
					? new List<GraphicViewModel<GalaxyGraphicBase>>()
					:	graphics
					?? (graphics = new List<GraphicViewModel<GalaxyGraphicBase>>(
							Model.Graphics
								.Select(GraphicTransform)));
			}
		}

		void UpdateAllGraphicsChecked(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Imported")
				RaisePropertyChanged(() => AreAllGraphicsChecked);
		}

		void UpdateData(object sender, EventArgs e)
		{
			graphics = null;
			RaisePropertyChanged(() => Graphics);
			RaisePropertyChanged(() => IsVisible);

			if (Model.Connected)
			{
				// Reading Graphics here rebuilds the cache, and GraphicTransform marks only the
				// model's first graphic as selected, so current is normally that first one.
				var current = Graphics.FirstOrDefault(item => item.IsSelected);
				if (current != null)
					SelectedViewModel = new GBI.Common.ViewModels.GalaxyBindingsViewModel(current.Target, current.Source) { Model = current.Bindings };
			}
			else
			{
				SelectedViewModel = null;
			}
		}

		public Boolean IsVisible
		{
			get { return Model != null && Model.Graphics.Count > 0; }
		}

		public Boolean? AreAllGraphicsChecked
		{
			get
			{
				// Only the cached list is consulted, so this reports false until Graphics has been
				// read at least once.
				if (graphics == null)
					return false;

				var all = graphics.Count;
				// With 3 graphics, 2 imported yields null (indeterminate), 0 yields false and 3
				// yields true.
				var selected = graphics.Where(item => item.Bindings.GraphicRule.Imported).Count();

				if (selected == 0)
					return false;
				
				if (selected == all)
					return true;

				return null;
			}
			set
			{
				// A null value, the indeterminate checkbox state, is ignored, so only a definite
				// true or false is pushed to every item.
				if (graphics == null || !value.HasValue)
					return;

				foreach (var item in graphics) item.Imported = value.GetValueOrDefault() && value.HasValue;
			}
		}

		public RelayCommand<RoutedPropertyChangedEventArgs<object>> SelectViewModel
		{
			get
			{
				return selectViewModel ?? (selectViewModel = new RelayCommand<RoutedPropertyChangedEventArgs<object>>(item =>
				{
					// Selecting anything that is not a graphic view model clears the detail view.
					if (item.NewValue is GraphicViewModel<GalaxyGraphicBase>)
					{
						var castedItem = item.NewValue as GraphicViewModel<GalaxyGraphicBase>;
						SelectedViewModel = new GBI.Common.ViewModels.GalaxyBindingsViewModel(castedItem.Target, castedItem.Source) { Model = castedItem.Bindings };
					}
					else {
						SelectedViewModel = null;
					}
				}, item => true));
			}
		}

		public ViewModelBase SelectedViewModel
		{
			get { return selectedViewModel; }
			set
			{
				if (selectedViewModel == value)
					return;

				RaisePropertyChanging(() => SelectedViewModel);
				selectedViewModel = value;
				RaisePropertyChanged(() => SelectedViewModel);
			}
		}

		GraphicViewModel<GalaxyGraphicBase> GraphicTransform(GalaxyGraphicBase item)
		{
			var result = new GraphicViewModel<GalaxyGraphicBase>(Model.Target, Model) { Model = item };
			result.PropertyChanged += UpdateAllGraphicsChecked;
			// Compares by reference against the model's first graphic, so only that graphic starts
			// out selected.
			result.IsSelected = result.Model == Model.Graphics.First();

			return result;
		}

		void GotData(Models.XamlPlugin model)
		{
			Model = model;
		}
	}
}
