#pragma warning disable 1591

namespace EvtaTro.StateMachineDesigner.DomainModel
{
}
#pragma warning restore 1591
