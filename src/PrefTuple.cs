/*
 * Holds one row of pref tuple data as public fields: strings that start null, one uint label
 * field, and m_prefer and m_replacers, which start as empty uint lists rather than null.
 */
using System;
using System.Collections.Generic;

// A row of the pref tuple table (PlayerPrefManipulator).
public class PrefTuple
{
	public string m_comparison_value;
	public string m_compilation_format;
	public string m_complementary_symbol;
	public string m_detection_text;
	public string m_helper_text;
	public string m_hypothesizes;
	public string m_magnitude_replacement_label;
	public string m_maluss;
	public string m_message;
	public List<uint> m_prefer = new List<uint>();
	public string m_referential_sense;
	public List<uint> m_replacers = new List<uint>();
	public string m_simultaneous;
	public uint m_slot_replacement_label;
	public string m_special_meaning;
	public string m_specifier;
	public string m_warning;
	public string m_wit;
}
