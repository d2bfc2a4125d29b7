// Stand-in for System.Activities (Windows Workflow Foundation 4): the Sequence of activities, the
// loader of workflow files (XAML as the designer saves it: activities as elements, their arguments
// as attributes holding a literal or a bracketed expression, variables declared on the Sequence),
// the invoker that runs a workflow with its extensions, and the custom tracking record.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace System.Activities.Statements
{
    public sealed class Sequence : Activity
    {
        public Sequence()
        {
            Activities = new List<Activity>();
            Variables = new List<string>();
        }

        public List<Activity> Activities { get; private set; }

        /// <summary>
        /// The names of the variables the activities share.
        /// </summary>
        public List<string> Variables { get; private set; }

        internal override void Execute(WorkflowEnvironment environment)
        {
            // Variables here have no type, start as null and go into the one environment of the
            // whole run, so a nested Sequence shares its parent's names and resets them to null;
            // in System.Activities each Variable is typed and scoped to the Sequence that declares
            // it.
            foreach (string variable in Variables)
                environment.Declare(variable);
            foreach (Activity activity in Activities)
                activity.Run(environment);
        }
    }
}

namespace System.Activities.XamlIntegration
{
    using System.Activities.Statements;

    public static class ActivityXamlServices
    {
        private const string ClrNamespace = "clr-namespace:";

        /// <summary>
        /// The workflow of a file: the Activity root's body.
        /// </summary>
        public static Activity Load(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            XmlElement body = document.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(element => !element.LocalName.Contains("."));
            if (body == null)
                throw new InvalidWorkflowException("The workflow " + fileName + " has no activity.");
            return Create(body);
        }

        private static Activity Create(XmlElement element)
        {
            if (element.LocalName == "Sequence")
            {
                Sequence sequence = new Sequence();
                foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
                {
                    if (child.LocalName == "Sequence.Variables")
                        sequence.Variables.AddRange(child.ChildNodes.OfType<XmlElement>().Select(variable => variable.GetAttribute("Name")));
                    else
                        sequence.Activities.Add(Create(child));
                }
                return sequence;
            }
            Activity activity = (Activity)Activator.CreateInstance(ActivityType(element));
            foreach (XmlAttribute attribute in element.Attributes.OfType<XmlAttribute>().Where(attribute => attribute.Prefix != "xmlns" && attribute.Name != "xmlns"))
            {
                PropertyInfo property = activity.GetType().GetProperty(attribute.LocalName);
                if (property == null)
                    throw new InvalidWorkflowException(string.Format("'{0}' has no argument '{1}'.", activity.GetType().Name, attribute.LocalName));
                if (!typeof(Argument).IsAssignableFrom(property.PropertyType))
                {
                    // A property that is not an argument gets the attribute text as it stands, so
                    // only string properties load; XAML loading in System.Activities converts such
                    // values with their type converters.
                    property.SetValue(activity, attribute.Value);
                    continue;
                }
                Argument argument = (Argument)Activator.CreateInstance(property.PropertyType);
                string text = attribute.Value.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                    argument.Expression = text.Substring(1, text.Length - 2);
                else
                    argument.Literal = TypeDescriptor.GetConverter(property.PropertyType.GetGenericArguments()[0]).ConvertFromInvariantString(text);
                property.SetValue(activity, argument);
            }
            return activity;
        }

        /// <summary>
        /// The type of an element in a "clr-namespace:Namespace;assembly=Assembly" namespace.
        /// </summary>
        private static Type ActivityType(XmlElement element)
        {
            if (!element.NamespaceURI.StartsWith(ClrNamespace))
                throw new InvalidWorkflowException("The activity '" + element.Name + "' is not known.");
            string[] parts = element.NamespaceURI.Substring(ClrNamespace.Length).Split(';');
            string name = parts[0] + "." + element.LocalName;
            string assembly = parts.Length > 1 ? parts[1].Replace("assembly=", "") : null;
            Type type = Type.GetType(assembly == null ? name : name + ", " + assembly)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(loaded => loaded.GetType(name)).FirstOrDefault(found => found != null);
            if (type == null)
                throw new InvalidWorkflowException("The activity '" + name + "' is not known.");
            return type;
        }
    }
}

namespace System.Activities
{
    /// <summary>
    /// Runs a workflow on the calling thread, with its extensions.
    /// </summary>
    public sealed class WorkflowInvoker
    {
        private readonly Activity workflow;

        public WorkflowInvoker(Activity workflow)
        {
            this.workflow = workflow;
            Extensions = new WorkflowInstanceExtensionManager();
        }

        public WorkflowInstanceExtensionManager Extensions { get; private set; }

        public void Invoke()
        {
            // Invoke returns nothing in this stub, where WorkflowInvoker.Invoke in
            // System.Activities returns the workflow's output arguments as a dictionary.
            workflow.Run(new WorkflowEnvironment(Extensions.Items));
        }
    }

    public sealed class WorkflowInstanceExtensionManager
    {
        internal readonly List<object> Items = new List<object>();

        public void Add(object extension)
        {
            Items.Add(extension);
        }
    }
}

namespace System.Activities.Tracking
{
    public class CustomTrackingRecord
    {
        public CustomTrackingRecord(string name)
        {
            Name = name;
            Data = new Dictionary<string, object>();
        }

        public string Name { get; private set; }

        public IDictionary<string, object> Data { get; private set; }
    }
}
