// Stand-in for System.Activities (Windows Workflow Foundation 4): activities, their arguments and
// the contexts they run in. Arguments hold a literal value or an expression ("[name]",
// "[name.Member(0)]") over the variables of the running workflow.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }

        /// <summary>
        /// Checks that every required argument is set, then runs the activity.
        /// </summary>
        internal void Run(WorkflowEnvironment environment)
        {
            // Each activity's required arguments are checked only just before that activity runs,
            // so the earlier activities of a Sequence have already run when one fails;
            // System.Activities validates the whole workflow before any activity runs.
            foreach (PropertyInfo property in GetType().GetProperties())
                if (property.IsDefined(typeof(RequiredArgumentAttribute), true) && property.GetValue(this) == null)
                    throw new InvalidWorkflowException(string.Format("The required argument '{0}' of '{1}' is not set.", property.Name, GetType().Name));
            Execute(environment);
        }

        internal abstract void Execute(WorkflowEnvironment environment);
    }

    public abstract class CodeActivity : Activity
    {
        protected abstract void Execute(CodeActivityContext context);

        internal override void Execute(WorkflowEnvironment environment)
        {
            Execute(new CodeActivityContext(environment));
        }
    }

    public abstract class NativeActivity : Activity
    {
        protected abstract void Execute(NativeActivityContext context);

        internal override void Execute(WorkflowEnvironment environment)
        {
            Execute(new NativeActivityContext(environment));
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    public class InvalidWorkflowException : Exception
    {
        public InvalidWorkflowException(string message) : base(message)
        {
        }
    }

    public abstract class Argument
    {
        /// <summary>
        /// The expression between the brackets, or null for a literal.
        /// </summary>
        internal string Expression { get; set; }

        internal object Literal { get; set; }
    }

    public class InArgument<T> : Argument
    {
        public InArgument()
        {
        }

        public InArgument(T value)
        {
            Literal = value;
        }

        public static implicit operator InArgument<T>(T value)
        {
            return new InArgument<T>(value);
        }

        public T Get(ActivityContext context)
        {
            return context.GetValue(this);
        }
    }

    public class OutArgument<T> : Argument
    {
        public void Set(ActivityContext context, T value)
        {
            context.Environment.Assign(Expression, value);
        }
    }

    public class ActivityContext
    {
        internal ActivityContext(WorkflowEnvironment environment)
        {
            Environment = environment;
        }

        internal WorkflowEnvironment Environment { get; private set; }

        public T GetValue<T>(InArgument<T> argument)
        {
            // A null argument gives default(T) in this stub, where System.Activities throws an
            // ArgumentNullException.
            if (argument == null)
                return default(T);
            object value = argument.Expression == null ? argument.Literal : Environment.Evaluate(argument.Expression);
            return value == null ? default(T) : (T)value;
        }

        /// <summary>
        /// The first extension of the run that is a T, or null.
        /// </summary>
        public T GetExtension<T>() where T : class
        {
            return Environment.Extensions.OfType<T>().FirstOrDefault();
        }
    }

    public sealed class CodeActivityContext : ActivityContext
    {
        internal CodeActivityContext(WorkflowEnvironment environment) : base(environment)
        {
        }
    }

    public sealed class NativeActivityContext : ActivityContext
    {
        internal NativeActivityContext(WorkflowEnvironment environment) : base(environment)
        {
        }
    }

    /// <summary>
    /// A run's extensions and variables.
    /// </summary>
    internal class WorkflowEnvironment
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public WorkflowEnvironment(List<object> extensions)
        {
            Extensions = extensions;
        }

        public List<object> Extensions { get; private set; }

        public void Declare(string name)
        {
            variables[name] = null;
        }

        public void Assign(string name, object value)
        {
            if (name == null)
                return;
            if (!variables.ContainsKey(name))
                throw new InvalidWorkflowException("No variable '" + name + "' is declared.");
            variables[name] = value;
        }

        /// <summary>
        /// A variable, then members and indexers: "result", "result.Tables(0)",
        /// "result.Tables(\"orders\").Rows.Count".
        /// </summary>
        public object Evaluate(string expression)
        {
            // This stub understands only a variable name followed by dotted property names, each
            // with at most one integer or double-quoted string index; System.Activities compiles
            // full Visual Basic expressions instead.
            string[] parts = expression.Split('.');
            object value;
            if (!variables.TryGetValue(parts[0].Trim(), out value))
                throw new InvalidWorkflowException("No variable '" + parts[0].Trim() + "' is declared.");
            foreach (string part in parts.Skip(1))
            {
                int open = part.IndexOf('(');
                string member = (open < 0 ? part : part.Substring(0, open)).Trim();
                value = value.GetType().GetProperty(member).GetValue(value);
                if (open >= 0)
                {
                    string text = part.Substring(open + 1, part.LastIndexOf(')') - open - 1).Trim();
                    object index = text.StartsWith("\"") ? (object)text.Trim('"') : int.Parse(text);
                    value = value.GetType().GetProperty("Item", new[] { index.GetType() }).GetValue(value, new[] { index });
                }
            }
            return value;
        }
    }
}
