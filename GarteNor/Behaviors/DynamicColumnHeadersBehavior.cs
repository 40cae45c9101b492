/*
 * Fills in a DataGrid's column headers from its data. Setting TargetDataGrid subscribes to the
 * grid's Loaded event. When the grid loads, the first row's SearchResult supplies
 * DisplayColumnHeaders, which are copied onto the columns by position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DraraRia.Model;

namespace GarteNor.Behaviors
{
    public static class DynamicColumnHeadersBehavior
    {
        public static readonly DependencyProperty TargetDataGridProperty =
            DependencyProperty.RegisterAttached("TargetDataGrid", typeof(DataGrid),
                typeof(DynamicColumnHeadersBehavior),
                new PropertyMetadata(null, OnTargetDataGridChanged));

        public static DataGrid GetTargetDataGrid(DependencyObject obj)
        {
            return (DataGrid)obj.GetValue(TargetDataGridProperty);
        }

        public static void SetTargetDataGrid(DependencyObject obj, DataGrid value)
        {
            obj.SetValue(TargetDataGridProperty, value);
        }

        private static void SetColumnHeaders(object sender, EventArgs e)
        {
            var target = (DataGrid)sender;

            // Headers are set only from Loaded, so a grid that is empty when it loads keeps its
            // existing headers even after rows arrive.
            if (target.Items.Count == 0)
            {
                return;
            }

            // Every item is expected to be a SearchResult, and the first row's headers are used
            // for all columns.
            var searchResult = (SearchResult)target.Items[0];

            var searchResultHeaders = searchResult.DisplayColumnHeaders;

            // The grid needs at least as many columns as there are headers. With 4 headers and 3
            // columns, Columns[3] throws. Extra columns keep their headers.
            for (var i = 0; i < searchResultHeaders.Length; i++)
            {
                target.Columns[i].Header = searchResultHeaders[i];
            }
        }

        private static void OnTargetDataGridChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var newGrid = (DataGrid)e.NewValue;

            // The handler goes on the grid given as the value, not on the element the property is
            // set on. A null value throws here.
            newGrid.Loaded += SetColumnHeaders;
        }
    }
}
