/*
 * Lists named codes, numbered in order from zero. They cover layer and filament sizes, speeds,
 * fan, retraction, support, skirt and raft settings, then bed size, device type and start and end
 * code. Only the first member has an explicit value, and every later member takes the previous
 * value plus one, so each name's number is its position in the list.
 */
namespace Cubicreator.ThirdParty.GCode
{
    public enum HyResultCodeName
    {
	    /// <summary>
	    /// Later members are numbered by position, so inserting, removing or reordering a member
	    /// shifts the number of every member after it; for example posx is 33 and posy is 34 only
	    /// while exactly 33 members come before posx.
	    /// </summary>
	    layerThickness     =     0,
	    initialLayerThickness    ,
	    filamentDiameter        ,
	    filamentFlow            ,
	    extrusionWidth          ,
	    insetCount              ,
	    upSkinCount             ,
	    downSkinCount           ,
	    sparseInfillLineDistance,
	    infillOverlap           ,
	    initialSpeedupLayers    ,
	    initialLayerSpeed       ,
	    printSpeed              ,
	    infillSpeed             ,
	    inset0Speed             ,
	    insetXSpeed             ,
	    moveSpeed               ,
	    fanSpeedMin             ,
	    fanSpeedMax             ,
	    fanspeedThreshold       ,
	    retractionAmount        ,
	    retractionMinimalDistance,
	    minimalExtrusionBeforeRetraction,
	    retractionZHop              ,
	    enableCombing               ,
	    layerSupport                ,
	    insetEndRetraction            ,
	    multiVolumeOverlap       ,
	    objectSink               ,	
	    minimalLayerTime         ,
	    minimalFeedrate          ,
	    fixHorrible              ,
	    fanFullOnLayerNr         ,
	    posx				     ,
	    posy 			         ,
	    supportEverywhere        ,
	    supportExtruder          ,
	    supportAngle             ,
	    supportLineDistance      ,
	    supportXYDistance        ,
	    supportZDistance         ,
	    supportInfillType        ,
	    skirtDistance            ,
	    skirtLineCount           ,
	    raftMargin               ,
	    raftLineSpacing          ,
	    raftBaseThickness        ,
	    raftBaseLinewidth        ,
	    raftPlaneThickness1      ,
	    raftPlaneThickness2      ,
	    raftInterfaceThickness   ,
	    raftInterfaceLinewidth   ,
	    raftBaseSpeed            ,
	    skirtMinLength           ,
	    coolHeadLift             ,
	    spiralizeMode            ,
	    extruderOffset           ,
	    layerControl             ,
	    airGap                   ,
	    homeline_marginX         ,
	    homeline_marginY         ,
	    homeline_startX          ,
	    homeline_startY          ,
	    bed_width                ,
	    bed_height               ,
	    device_type              ,
        startCode                ,
        /// <summary>
        /// endCode, the last member, has value 67, so the list holds 68 codes in total.
        /// </summary>
        endCode
    }
}
