namespace AutoClick
{
}
