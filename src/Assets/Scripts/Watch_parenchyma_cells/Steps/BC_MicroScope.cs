// The FixSliceEvent scripts of Watch_parenchyma_cells and Watch_sclerenchyma_cells import this namespace
// ("using BC_MicroScope;") but take nothing from it: the microscope classes they use are in MicroScope.
// It is declared here so that their using stands.
namespace BC_MicroScope
{
}
