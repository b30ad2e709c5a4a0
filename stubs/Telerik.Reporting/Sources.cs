// Stands in for Telerik Reporting's parameters, data sources, report sources and report book: the values
// a report and its viewer exchange. ObjectDataSource calls its data member the way the report engine does,
// so a report's data can be followed without a renderer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Telerik.Reporting
{
    public enum ReportParameterType { String, Integer, Float, Boolean, DateTime }

    public class ReportParameter
    {
        public ReportParameter() { }

        public ReportParameter(string name, ReportParameterType type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public ReportParameterType Type { get; set; }
        public bool AllowBlank { get; set; }
        public bool AllowNull { get; set; }
        public bool Visible { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameterCollection : Collection<ReportParameter>
    {
        public bool Contains(string name) => this.Any(p => p.Name == name);

        public ReportParameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    /// <summary>A parameter value a report source passes to its report.</summary>
    public class Parameter
    {
        public Parameter() { }

        public Parameter(string name, object value) { Name = name; Value = value; }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        public void Add(string name, object value) => Add(new Parameter(name, value));

        public bool Contains(string name) => this.Any(p => p.Name == name);

        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    public abstract class DataSource
    {
        public string Name { get; set; }
    }

    /// <summary>Data from a business object: <see cref="DataSource"/> is a type (or an instance) and
    /// <see cref="DataMember"/> the name of its method or property that returns the data.</summary>
    public class ObjectDataSource : DataSource
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        /// <summary>Gets the data as the report engine does: makes the type with its parameterless
        /// constructor (unless an instance is set) and calls the data member.</summary>
        public object GetData()
        {
            var type = DataSource as Type ?? DataSource?.GetType();
            if (type == null) return null;
            if (string.IsNullOrEmpty(DataMember)) return DataSource is Type ? Activator.CreateInstance(type) : DataSource;

            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            var method = type.GetMethod(DataMember, flags, null, Type.EmptyTypes, null);
            var property = method == null ? type.GetProperty(DataMember, flags) : null;
            if (method == null && property == null)
                throw new MissingMemberException(type.FullName, DataMember);

            var isStatic = method?.IsStatic ?? property.GetGetMethod().IsStatic;
            var target = isStatic ? null : (DataSource is Type ? Activator.CreateInstance(type) : DataSource);
            return method != null ? method.Invoke(target, null) : property.GetValue(target);
        }
    }

    public abstract class ReportSource
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();
    }

    /// <summary>A report given by the assembly-qualified name of its class.</summary>
    public class TypeReportSource : ReportSource
    {
        public string TypeName { get; set; }

        /// <summary>Makes the report (or report book) the type name names.</summary>
        public IReportDocument CreateDocument() =>
            (IReportDocument)Activator.CreateInstance(Type.GetType(TypeName, true));
    }

    /// <summary>A report given as an instance.</summary>
    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }

    public class ReportSourceCollection : Collection<ReportSource> { }

    /// <summary>A report book: several reports shown and exported as one document, with an optional
    /// table of contents report.</summary>
    public class ReportBook : IReportDocument
    {
        public ReportSourceCollection ReportSources { get; } = new ReportSourceCollection();
        public ReportSource TocReportSource { get; set; }
        public string DocumentName { get; set; }
    }
}
