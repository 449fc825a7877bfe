// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using System.Reflection;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// Base of the request classes. By default every public property that is set (not null) becomes
    /// one parameter: the name in snake_case without a trailing '_' (ConsignPkgs_ -> consign_pkgs),
    /// the value formatted by <see cref="TopDictionary.Add(string, object)"/> (objects and lists as JSON).
    /// </summary>
    public abstract class BaseTopRequest<T> : ITopRequest<T> where T : TopResponse
    {
        public abstract string GetApiName();

        public virtual IDictionary<string, string> GetParameters()
        {
            var parameters = new TopDictionary();
            foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                parameters.Add(TopUtils.ToParameterName(property.Name), property.GetValue(this, null));
            }
            return parameters;
        }

        public virtual void Validate()
        {
        }
    }
}
