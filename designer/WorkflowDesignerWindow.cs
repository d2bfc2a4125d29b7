/*
 * Hosts a Windows Workflow Foundation designer in a WPF window: a three-column grid with the
 * toolbox on the left, the design surface in the middle and the property inspector on the right,
 * and a Save button above them. The constructor builds only the grid and the toolbox. NewWorkflow
 * or EditWorkflow must run next, because Load creates the designer, places its two views in
 * columns 1 and 2, and sets the path. Save uses that designer and path.
 */
using System;
using System.Activities;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Toolbox;
using System.Activities.Statements;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Cymevio.Workflow.Designer
{
    /// <summary>
    /// The workflow designer: the activities of the given assembly in the toolbox, grouped by the
    /// category their ActivitiyCategory attribute names (others under "Activities"), beside the
    /// standard Sequence; the workflow in the middle, its properties at the right. Save writes the
    /// workflow's XAML to its path.
    /// </summary>
    public class WorkflowDesignerWindow : Window
    {
        private readonly Assembly activities;
        private readonly Grid grid = new Grid();
        private WorkflowDesigner designer;
        private string path;

        public WorkflowDesignerWindow(Assembly activities)
        {
            this.activities = activities;
            // Registering the designer metadata attaches the standard activity designers, so it
            // has to happen before Load creates any WorkflowDesigner.
            new DesignerMetadata().Register();
            Title = "Workflow Designer";
            Width = 1000;
            Height = 700;
            // A width of zero marks the middle column, which becomes a star column taking what the
            // fixed 220 and 260 pixel side columns leave: about 520 in the 1000-wide window.
            foreach (double width in new[] { 220.0, 0, 260.0 })
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width == 0 ? new GridLength(1, GridUnitType.Star) : new GridLength(width) });
            // Row 0 sizes itself to the Save button, which sits in row 0, column 0 by default. Row
            // 1 takes the remaining height and holds the toolbox and, after Load, the two designer
            // views.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            Button save = new Button { Content = "Save", Margin = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Left };
            save.Click += delegate { Save(); };
            grid.Children.Add(save);
            ToolboxControl toolbox = Toolbox();
            Grid.SetRow(toolbox, 1);
            grid.Children.Add(toolbox);
            Content = grid;
        }

        public void NewWorkflow(string path)
        {
            // A new workflow is an ActivityBuilder whose body is an empty Sequence, so the design
            // surface opens with a container to drop activities into.
            Load(path, new ActivityBuilder { Implementation = new Sequence() });
        }

        public void EditWorkflow(string path)
        {
            // Passing the path as the workflow makes Load take its string branch, which reads the
            // XAML file.
            Load(path, path);
        }

        private void Load(string path, object workflow)
        {
            this.path = path;
            designer = new WorkflowDesigner();
            // WorkflowDesigner.Load treats a string as a file name and any other object as the
            // workflow instance itself.
            if (workflow is string)
                designer.Load((string)workflow);
            else
                designer.Load(workflow);
            Place(designer.View, 1);
            Place(designer.PropertyInspectorView, 2);
        }

        private void Place(UIElement element, int column)
        {
            Grid.SetRow(element, 1);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }

        private void Save()
        {
            // Flush writes the pending edits of the design surface into Text; without it, the
            // saved XAML could miss the latest changes.
            designer.Flush();
            File.WriteAllText(path, designer.Text);
        }

        private ToolboxControl Toolbox()
        {
            ToolboxControl toolbox = new ToolboxControl();
            ToolboxCategory standard = new ToolboxCategory("Control Flow");
            standard.Add(new ToolboxItemWrapper(typeof(Sequence)));
            toolbox.Categories.Add(standard);
            // Only concrete types deriving from Activity become toolbox items. Each distinct
            // category name gives one toolbox category, in the order GroupBy first meets it, after
            // the fixed Control Flow category.
            foreach (IGrouping<string, Type> group in activities.GetTypes()
                .Where(type => typeof(Activity).IsAssignableFrom(type) && !type.IsAbstract)
                .GroupBy(Category))
            {
                ToolboxCategory category = new ToolboxCategory(group.Key);
                foreach (Type type in group)
                    category.Add(new ToolboxItemWrapper(type));
                toolbox.Categories.Add(category);
            }
            return toolbox;
        }

        /// <summary>
        /// The category an ActivitiyCategory attribute gives, read by name as the attribute lives
        /// in the program.
        /// </summary>
        private static string Category(Type type)
        {
            // Matching the attribute by its type name needs no compile-time reference to the
            // assembly that defines it. Inherited attributes are not searched, because of the
            // false argument.
            object attribute = type.GetCustomAttributes(false).FirstOrDefault(found => found.GetType().Name == "ActivitiyCategoryAttribute");
            return attribute == null ? "Activities" : attribute.GetType().GetProperty("Category").GetValue(attribute).ToString();
        }
    }
}
