// Stand-in for NHapi (NHapi.Base.Model): the interfaces of the message tree - structures, groups,
// messages, segments and field types.
using System;
using NHapi.Base.validation;

namespace NHapi.Base.Model
{
    /// <summary>A part of a message: a segment or a group of them.</summary>
    public interface IStructure
    {
        IMessage Message { get; }
        IGroup ParentStructure { get; }
        string GetStructureName();
    }

    /// <summary>An ordered list of named structures, each holding one or more repetitions.</summary>
    public interface IGroup : IStructure
    {
        string[] Names { get; }
        IStructure[] GetAll(string name);
        IStructure GetStructure(string name);
        IStructure GetStructure(string name, int rep);
        bool IsRequired(string name);
        bool IsRepeating(string name);
        Type GetClass(string name);
        string addNonstandardSegment(string name);
    }

    /// <summary>The root group of a parsed message.</summary>
    public interface IMessage : IGroup
    {
        string Version { get; }
        IValidationContext ValidationContext { get; set; }
    }

    /// <summary>A segment: numbered fields (from 1), each with repetitions (from 0).</summary>
    public interface ISegment : IStructure
    {
        IType GetField(int number, int rep);
    }

    /// <summary>The value of a field, component or subcomponent.</summary>
    public interface IType
    {
        string TypeName { get; }
        IMessage Message { get; }
    }

    public interface IPrimitive : IType
    {
        string Value { get; set; }
    }

    public interface IComposite : IType
    {
        IType[] Components { get; }
    }
}
