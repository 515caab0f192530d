/*
 * Extends the Xamarin.Forms Picker so its entries come from a bindable ItemsSource and its choice
 * is exposed as a two-way bindable SelectedItem. Assigning ItemsSource rebuilds Items from each
 * element's ToString, and a stored handler mirrors later adds and removes from observable sources.
 * A change to SelectedIndex writes the matching element to SelectedItem. Setting SelectedItem
 * looks up its text to move SelectedIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using LanvoRio.Extensions;
using Xamarin.Forms;

namespace LanvoRio.Controls
{
	public  class BindablePicker : Picker
	{
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create<BindablePicker, IEnumerable>(p => p.ItemsSource, null, BindingMode.OneWay,
			propertyChanged: OnItemsSourcePropertyChanged);

		/// <summary>
		/// TwoWay lets a choice made in the picker flow back to the bound model; default(string)
		/// makes the default null.
		/// </summary>
		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create<BindablePicker, object>(p => p.SelectedItem, default(string), BindingMode.TwoWay,
		
		propertyChanged: OnSelectedItemPropertyChanged);

		public BindablePicker()
		{
			// Subscribed here, so every instance turns index changes into SelectedItem updates.
			base.SelectedIndexChanged += OnSelectedIndexChanged;
		}

	    void OnSelectedIndexChanged(object sender, EventArgs e)
	    {
	        // An index of -1 means nothing is selected; with 3 entries an index of 3 would also
	        // clear SelectedItem.
	        if (SelectedIndex < 0 || SelectedIndex > Items.Count - 1)
	        {
	            SelectedItem = null;
	        }
	        else
	        {
	            // The item at that position in ItemsSource, whatever the type of the source.
	            SelectedItem = ItemsSource.Cast<object>().ToArray()[SelectedIndex];
	        }
	    }

	    public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		// The handler on the current source, so that it can be taken off when the source changes.
		NotifyCollectionChangedEventHandler collectionChanged;

		/// <summary>
		/// The value parameter is the old source; the old handler is detached before a new one is
		/// attached, so one source never feeds two pickers' handlers.
		/// </summary>
		static void OnItemsSourcePropertyChanged(BindableObject bindable, IEnumerable value, IEnumerable newValue)
		{
			var picker = (BindablePicker)bindable;
			if (value is INotifyCollectionChanged)
				((INotifyCollectionChanged)value).CollectionChanged -= picker.collectionChanged;
			if (newValue is INotifyCollectionChanged)
			{		
				((INotifyCollectionChanged)newValue).CollectionChanged += picker.collectionChanged = (sender, args) =>
				{
					// New items are appended to the end, and removals match by display text, so
					// the first entry with the same text is removed.
					if (args.NewItems != null)
						foreach (var item in args.NewItems)
							picker.Items.Add((item??"").ToString());

					if (args.OldItems != null)
						foreach (var item in args.OldItems)
							picker.Items.Remove((item??"").ToString());
				};
			}

			// A null source leaves the existing entries in Items as they are.
			if (newValue == null)
				return;
			picker.Items.Clear();
			foreach (var item in newValue)
				picker.Items.Add((item ?? "").ToString());
		}


		static void OnSelectedItemPropertyChanged(BindableObject bindable, object value, object newValue)
		{
			var picker = (BindablePicker)bindable;
			// Assigning SelectedIndex raises SelectedIndexChanged, which writes the element at
			// that index back into SelectedItem.
			if (picker.ItemsSource != null && picker.SelectedItem != null)				
				picker.SelectedIndex = picker.ItemsSource.IndexOfString(picker.SelectedItem.ToString());
			
		}		
	}
}
