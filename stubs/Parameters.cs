/*
 * Stand-in for the host's parameters manager (not to be had): attributes that hold and convert a
 * value, parameters, groups, configurations and models read from the data file, and the
 * "MDL#..|CFG#..|PRM#..|ATB#.." paths resolved against them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    public interface IAttribute
    {
        object AsObject();
        string AsString();
        bool AsBoolean();
        string AsHexString();
        bool ChangeFrom(object sender, object value);
        bool ChangeFromString(object sender, string value);
        IAttribute GetProperty(string name);
    }

    /// <summary>A value of one type; a change that does not convert to that type is refused.</summary>
    public class Attribute : IAttribute
    {
        private readonly Type type;
        private readonly Dictionary<string, IAttribute> properties = new Dictionary<string, IAttribute>();
        private object value;

        public Attribute(Type type, string value)
        {
            this.type = type;
            ChangeFromString(null, value);
        }

        /// <summary>Reads an "attribute" or "property" element: id, type (a System type name), value, properties.</summary>
        public static Attribute Load(XmlElement element)
        {
            string value = element.GetAttribute("value");
            Attribute attribute;
            switch (element.GetAttribute("type"))
            {
                case "Boolean": attribute = new BooleanAttribute(value); break;
                case "String": attribute = new StringAttribute(value); break;
                case "Int16": attribute = new Int16Attribute(value); break;
                default: attribute = new Attribute(Type.GetType("System." + element.GetAttribute("type"), true), value); break;
            }
            foreach (XmlElement property in element.SelectNodes("property"))
            {
                attribute.properties.Add(property.GetAttribute("id"), Load(property));
            }
            return attribute;
        }

        public object AsObject() { return value; }
        public string AsString() { return Convert.ToString(value, CultureInfo.InvariantCulture); }
        public bool AsBoolean() { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); }
        public string AsHexString() { return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString("X"); }

        public bool ChangeFrom(object sender, object newValue)
        {
            try
            {
                value = Convert.ChangeType(newValue, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }

        public bool ChangeFromString(object sender, string newValue)
        {
            return ChangeFrom(sender, newValue);
        }

        public IAttribute GetProperty(string name)
        {
            IAttribute property;
            properties.TryGetValue(name, out property);
            return property;
        }
    }

    public class BooleanAttribute : Attribute
    {
        public BooleanAttribute(string value) : base(typeof(bool), value) { }
    }

    public class StringAttribute : Attribute
    {
        public StringAttribute(string value) : base(typeof(string), value) { }
    }

    public class Int16Attribute : Attribute
    {
        public Int16Attribute(string value) : base(typeof(short), value) { }
    }
}

namespace ParametersManager.Valorizations.Parameters
{
    public interface IParameter
    {
        string Id { get; }
        IAttribute GetAttribute(string name);
    }

    /// <summary>A parameter: its attributes, and the mnemonic and register address it has on the drive.</summary>
    public class Parameter : IParameter
    {
        private readonly Dictionary<string, IAttribute> attributes = new Dictionary<string, IAttribute>();

        public Parameter(XmlElement element)
        {
            Id = element.GetAttribute("id");
            Mnemonic = element.GetAttribute("mnemonic");
            ushort address;
            ushort.TryParse(element.GetAttribute("address"), out address);
            Address = address;
            foreach (XmlElement attribute in element.SelectNodes("attribute"))
            {
                attributes.Add(attribute.GetAttribute("id"), Attributes.Attribute.Load(attribute));
            }
        }

        public string Id { get; private set; }
        public string Mnemonic { get; private set; }
        public ushort Address { get; private set; }

        public IAttribute GetAttribute(string name)
        {
            IAttribute attribute;
            attributes.TryGetValue(name, out attribute);
            return attribute;
        }
    }
}

namespace ParametersManager.Valorizations.Groups
{
    public interface IGroup
    {
        IList<IParameter> GetParameters();
        IGroup GetSubgroup(string id);
        void RemoveParameter(string id);
    }

    public class Group : IGroup
    {
        private readonly List<IParameter> parameters = new List<IParameter>();
        private readonly Dictionary<string, IGroup> subgroups = new Dictionary<string, IGroup>();

        public Group(XmlElement element, ICollection<Parameter> index)
        {
            foreach (XmlElement parameter in element.SelectNodes("parameter"))
            {
                Parameter loaded = new Parameter(parameter);
                parameters.Add(loaded);
                index.Add(loaded);
            }
            foreach (XmlElement subgroup in element.SelectNodes("group"))
            {
                subgroups.Add(subgroup.GetAttribute("id"), new Group(subgroup, index));
            }
        }

        /// <summary>A copy, so that a caller may remove parameters while it walks them.</summary>
        public IList<IParameter> GetParameters()
        {
            return new List<IParameter>(parameters);
        }

        public IGroup GetSubgroup(string id)
        {
            IGroup subgroup;
            subgroups.TryGetValue(id, out subgroup);
            return subgroup;
        }

        public void RemoveParameter(string id)
        {
            parameters.RemoveAll(parameter => parameter.Id == id);
        }
    }
}

namespace ParametersManager.Valorizations.Model
{
    /// <summary>Configurations nest; each holds parameters and attributes of its own.</summary>
    public class Configuration
    {
        private readonly Dictionary<string, Configuration> configurations = new Dictionary<string, Configuration>();
        private readonly Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>();
        private readonly Dictionary<string, IAttribute> attributes = new Dictionary<string, IAttribute>();

        public Configuration(XmlElement element, ICollection<Parameter> index)
        {
            Id = element.GetAttribute("id");
            foreach (XmlElement configuration in element.SelectNodes("configuration"))
            {
                configurations.Add(configuration.GetAttribute("id"), new Configuration(configuration, index));
            }
            foreach (XmlElement parameter in element.SelectNodes("parameter"))
            {
                Parameter loaded = new Parameter(parameter);
                parameters.Add(loaded.Id, loaded);
                index.Add(loaded);
            }
            foreach (XmlElement attribute in element.SelectNodes("attribute"))
            {
                attributes.Add(attribute.GetAttribute("id"), Attributes.Attribute.Load(attribute));
            }
        }

        public string Id { get; private set; }

        public Configuration GetConfiguration(string id)
        {
            Configuration configuration;
            configurations.TryGetValue(id, out configuration);
            return configuration;
        }

        public IParameter GetParameter(string id)
        {
            IParameter parameter;
            parameters.TryGetValue(id, out parameter);
            return parameter;
        }

        public IAttribute GetAttribute(string id)
        {
            IAttribute attribute;
            attributes.TryGetValue(id, out attribute);
            return attribute;
        }
    }

    public interface IModel
    {
        string Id { get; }
        IGroup GetGroup(string id);
        Configuration GetConfiguration(string id);
    }

    /// <summary>A model: its configurations, its groups, and every parameter it holds.</summary>
    public class Model : Configuration, IModel
    {
        private readonly Dictionary<string, IGroup> groups = new Dictionary<string, IGroup>();

        public Model(XmlElement element) : this(element, new List<Parameter>()) { }

        private Model(XmlElement element, List<Parameter> index) : base(element, index)
        {
            foreach (XmlElement group in element.SelectNodes("group"))
            {
                groups.Add(group.GetAttribute("id"), new Group(group, index));
            }
            Parameters = index;
        }

        public IList<Parameter> Parameters { get; private set; }

        public IGroup GetGroup(string id)
        {
            IGroup group;
            groups.TryGetValue(id, out group);
            return group;
        }
    }

    /// <summary>The models of a device, and attributes found by their path.</summary>
    public class ModelsManager
    {
        private readonly List<IModel> models = new List<IModel>();

        public ModelsManager(XmlElement element)
        {
            foreach (XmlElement model in element.SelectNodes("model"))
            {
                models.Add(new Model(model));
            }
        }

        public IList<IModel> GetModels()
        {
            return models;
        }

        public IModel GetModel(string id)
        {
            return models.Find(model => model.Id == id);
        }

        /// <summary>Resolves "MDL#model|CFG#configuration|...|PRM#parameter|ATB#attribute"; null when a step is missing.</summary>
        public IAttribute GetAttribute(string path)
        {
            object node = null;
            foreach (string step in path.Split('|'))
            {
                string[] kindAndId = step.Split(new[] { '#' }, 2);
                switch (kindAndId[0])
                {
                    case "MDL": node = GetModel(kindAndId[1]); break;
                    case "CFG": node = ((Configuration)node).GetConfiguration(kindAndId[1]); break;
                    case "PRM": node = ((Configuration)node).GetParameter(kindAndId[1]); break;
                    case "ATB": node = ((IParameter)node).GetAttribute(kindAndId[1]); break;
                    default: return null;
                }
                if (node == null)
                {
                    return null;
                }
            }
            return node as IAttribute;
        }
    }
}
