/*
 * Contract for cleaning a settings DataSet; returns a file path or an empty string.
 */
using System.Data;

namespace TransClient.Data
{
    public interface IDataReviser
    {
        string Revise(DataSet dsMandantError);
    }
}
