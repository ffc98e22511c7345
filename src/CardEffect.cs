/*
 * Keeps three per-object lists of effect entries: hit, skill and buff. Each Add method builds one
 * entry from a single string value and appends it to the matching list. The type name,
 * additional-effect name and target name are set to empty strings and never filled in here. The
 * Awake, Start and Update bodies are empty, so nothing in this class reads the lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardEffect : MonoBehaviour
{
    /// <summary>
    /// Public, so other code may read or change these lists. Here they only grow, one entry per Add
    /// call.
    /// </summary>
    public List<hitEffect> _HitEffectList = new List<hitEffect>();
    public List<skillEffect> _SkillEffectList = new List<skillEffect>();
    public List<buffEffect> _BuffEffectList = new List<buffEffect>();

    void Awake()
    {    
    }

	void Start ()
    {	
	}

	void Update ()
    {	
	}

    /// <summary>
    /// Each call appends a new entry, even when Value repeats an earlier one. The entry's value
    /// list holds exactly Value, and a null Value is stored as it is.
    /// </summary>
    public void AddHitEffect(string Value)
    {
        hitEffect NewEffect = new hitEffect();
        NewEffect.EffectTypeName = string.Empty;
        NewEffect.AdditionalEffectName = string.Empty;
        NewEffect.EffectValueList.Add(Value);
        _HitEffectList.Add(NewEffect);
    }

    /// <summary>
    /// Works like AddHitEffect, but the value goes into EffectValue1List of a skill entry.
    /// </summary>
    public void AddSkillEffect(string Value)
    {
        skillEffect NewEffect = new skillEffect();
        NewEffect.EffectTypeName = string.Empty;
        NewEffect.AdditionalEffectName = string.Empty;
        NewEffect.EffectValue1List.Add(Value);
        _SkillEffectList.Add(NewEffect);
    }

    /// <summary>
    /// Works like AddHitEffect, but the buff entry's target name is set to empty instead of an
    /// additional-effect name.
    /// </summary>
    public void AddBuffEffect(string Value)
    {
        buffEffect NewEffect = new buffEffect();
        NewEffect.EffectTypeName = string.Empty;
        NewEffect.ApplyTargetName = string.Empty;
        NewEffect.EffectValueList.Add(Value);
        _BuffEffectList.Add(NewEffect);
    }

    /// <summary>
    /// The list fields are created inline, so the Add methods can append to a new entry without
    /// allocating a list first.
    /// </summary>
    public class hitEffect
    {
        public string EffectTypeName; //이펙트 타입
        public string AdditionalEffectName; //추가 이펙트 종류
        public List<string> EffectValueList = new List<string>();
    }

    public class skillEffect
    {
        public string EffectTypeName; //이펙트 타입
        public string AdditionalEffectName; //추가 이펙트 종류
        public List<string> EffectValue1List = new List<string>();
    }

    public class buffEffect
    {
        public string ApplyTargetName; //누구에게 적용?
        public string EffectTypeName; //타입이름//종류
        public List<string> EffectValueList = new List<string>();
    }
}
