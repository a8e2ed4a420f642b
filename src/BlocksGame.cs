namespace BlocksGame
{
}
