/*
 * Base for entities that can copy their own values into a data row of type T.
 */
using System.Runtime.Serialization;

namespace TransClient.Domain
{
    [DataContract]
    public abstract class BaseEntity<T>
    {
        public abstract T FillDataRow(T row);
    }
}
