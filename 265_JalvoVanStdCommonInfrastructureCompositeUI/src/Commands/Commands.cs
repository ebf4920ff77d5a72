// Replacement for the Composite UI block (the product's copy under its own names): named commands, the
// methods that handle them and the control events that invoke them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvoVan.Std.Common.Infrastructure.CompositeUI.Commands
{
    /// <summary>The method (object sender, EventArgs e) handles the command of that name in its work item.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName) { CommandName = commandName; }
        public string CommandName { get; private set; }
    }

    public class Command
    {
        public Command(string name) { Name = name; }
        public string Name { get; private set; }
        public event EventHandler ExecuteAction;

        public void Execute()
        {
            if (ExecuteAction != null) ExecuteAction(this, EventArgs.Empty);
        }

        /// <summary>The invoker's event (e.g. a control's Click) executes the command.</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            EventInfo e = invoker.GetType().GetEvent(eventName);
            if (e == null) throw new ArgumentException("No event " + eventName + " on " + invoker.GetType().Name);
            MethodInfo invoke = e.EventHandlerType.GetMethod("Invoke");
            var args = Array.ConvertAll(invoke.GetParameters(), p => System.Linq.Expressions.Expression.Parameter(p.ParameterType, p.Name));
            var body = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(this), typeof(Command).GetMethod("Execute"));
            e.AddEventHandler(invoker, System.Linq.Expressions.Expression.Lambda(e.EventHandlerType, body, args).Compile());
        }
    }

    /// <summary>The commands of a work item by name; a name not yet used gets a new command.</summary>
    public class CommandCollection
    {
        readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        public Command this[string name]
        {
            get
            {
                Command c;
                if (!commands.TryGetValue(name, out c)) commands[name] = c = new Command(name);
                return c;
            }
        }

        public bool Contains(string name) { return commands.ContainsKey(name); }
    }
}
