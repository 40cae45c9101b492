/*
 * Factory-marked contract that creates EntityBase subclasses having a public parameterless
 * constructor.
 */
using DraraRia.Model.Base;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.Model.Factory
{
    [IocFactory]
    public interface IEntityFactory
    {
        T Create<T>() where T : EntityBase, new();
    }
}
