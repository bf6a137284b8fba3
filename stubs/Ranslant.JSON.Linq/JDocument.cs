// Stand-in for the JSON document classes of Ranslant.JSON.Linq, which no registry serves: a document of named
// objects of named strings, written as JSON through Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Ranslant.JSON.Linq
{
    public class JDocument : Dictionary<string, JObject>
    {
        public void Save(string path)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }

    public class JObject : Dictionary<string, string>
    {
        public JObject(params JObjectMember[] members)
        {
            foreach (var member in members)
                Add(member.Name, member.Value.Value);
        }
    }

    public class JObjectMember
    {
        public JObjectMember(string name, JString value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public JString Value { get; private set; }
    }

    public class JString
    {
        public JString(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
