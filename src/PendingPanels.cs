using System.Collections.Generic;
using UnityEngine;

// The first commit's panels whose files are not in the build yet: declared here so that the start
// compiles and wires them, with what the built scripts hand them. Each goes from this file when
// its family's files come into the build.
public partial class PanelFormationChange : MonoBehaviour
{
}

