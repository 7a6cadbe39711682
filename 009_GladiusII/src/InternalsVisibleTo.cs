// 013's page (own assembly) uses GladiusII.KeyAssignment's named controls, which XAML
// makes internal; the tests read VirtualKeys' interop layout.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pugio")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
