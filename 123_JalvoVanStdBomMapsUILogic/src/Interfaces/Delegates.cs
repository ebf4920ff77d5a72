/*
 * Declares the event signatures that connect the mapping editor views to their logic classes.
 * Condition grid events carry the condition and the name of the member being edited. Selection,
 * deletion and creation events carry the affected mapper, mapping, type or display node. Apply,
 * cancel, add and delete requests take no arguments, so their handlers must read any state they
 * need from elsewhere.
 */
using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public delegate void ConditionChangedEventHandler(IDisplayMappingCondition displayMappingCondition, string conditionMember, object newValue);
    
    /// <summary>
    /// Each handler must assign allowEdit, since C# requires an out parameter to be set. When
    /// several handlers are subscribed, only the value from the last one invoked reaches the
    /// caller.
    /// </summary>
    public delegate void BeginEditRequestEventHandler(IDisplayMappingCondition displayMappingCondition, string conditionMember, out bool allowEdit);

    public delegate void EditNextCellRequestEventHandler(IDisplayMappingCondition displayMappingCondition, string conditionMember);

    public delegate void DeleteConditionRequestEventHandler();

    public delegate void AddConditionRequestEventHandler();

    public delegate void DeleteNodeMappingEventHandler(INodeMapping nodeMapping);

    /// <summary>
    /// Carries the owning node mapping and the link mapping, both typed as INodeMapping.
    /// </summary>
    public delegate void DeleteLinkMappingEventHandler(INodeMapping nodeMapping, INodeMapping linkMapping);

    public delegate void ConditionSelectionChangedEventHandler(IDisplayMappingConditions selectedDisplayConditions);

    public delegate void ClearSelectionEventHandler();

    public delegate void EditConditionCancelledEventHandler(IDisplayMappingCondition displayMappingCondition, string conditionMember);

    public delegate void ApplyChangesEventHandler();

    public delegate void CancelChangesEventHandler();

    public delegate void ChosenAttributeChangedEventHandler(int chosenAttributeIndex);

    public delegate void ChosenMapperTypeChangedEventHandler(Type mapperType);

    public delegate void ChosenSequenceChangedEventHandler(int chosenSequenceIndex);

    public delegate void CopyMapperCreatedEventHandler(ICopyMapper mapper);

    public delegate void CopyMapperDeletedEventHandler(IMapperDisplayNode selectedMapperDisplayNode);

    public delegate void DefaultValueChangedEventHandler(object defaultValue);

    public delegate void DefaultValueMapperCreatedEventHandler(IDefaultValueMapper defaultValueMapper);

    public delegate void DefaultValueMapperDeletedEventHandler(IMapperDisplayNode selectedMapperDisplayNode);

    public delegate void DeleteCopyMapperEventHandler(ICopyMapper copyMapper);

    public delegate void DeleteDefaultValueMapperEventHandler(IDefaultValueMapper defaultValueMapper);

    public delegate void DeleteSequenceMapperEventHandler(ISequenceMapper sequenceMapper);
}
